/*
 * Keeps a list of GFXEffect objects and passes aging, vertical offsets and two paint passes on to
 * each one, all under one lock. Age ages every effect, then drops those whose TimeToDie returns
 * true. The two paint passes let a caller draw effects before and after its numbers.
 */
using System.Collections.Generic;
using System.Drawing;

namespace L2.CommonControls.Ladder
{
    class EffectManager
    {
        private List<GFXEffect> m_regions = new List<GFXEffect>();
        /// <summary>
        /// Every method locks this object, so adding, aging, offsetting and painting never run over
        /// the list at the same time.
        /// </summary>
        private object m_lockObject = new object();

        internal void AddEffect(GFXEffect theEffect)
        {
            lock (m_lockObject)
            {
                m_regions.Add(theEffect);
            }
        }

        internal void Age()
        {
            lock (m_lockObject)
            {
                // Aging runs first, so an effect can be aged and removed in the same call.
                foreach (GFXEffect effect in m_regions)
                {
                    effect.IncreaseAge();
                }
                List<GFXEffect> effects;
                // Dying effects are gathered into a separate list first, because removing from
                // m_regions inside its own foreach would throw InvalidOperationException.
                effects = m_regions.FindAll(delegate(GFXEffect theObj) { return theObj.TimeToDie(); });
                foreach (GFXEffect effect in effects)
                {
                    m_regions.Remove(effect);
                }
            }
        }

        internal void OffsetY(float offset)
        {
            lock (m_lockObject)
            {
                foreach (GFXEffect effect in m_regions)
                {
                    effect.OffsetY(offset);
                }
            }
        }

        internal void PaintBeforeNumbers(Graphics theGFX)
        {
            lock (m_lockObject)
            {
                foreach (GFXEffect effect in m_regions)
                {
                    effect.PaintBeforeNumbers(theGFX);
                }
            }
        }

        internal void PaintAfterNumbers(Graphics theGfx)
        {
            lock (m_lockObject)
            {
                foreach (GFXEffect effect in m_regions)
                {
                    effect.PaintAfterNumbers(theGfx);
                }
            }
        }
    }
}

using System.Drawing;

namespace L2.CommonControls.Ladder
{
    /// <summary>
    /// A short-lived drawing on the ladder: it ages by one at each EffectManager.Age and dies when
    /// its age reaches its life span, moves with the ladder (OffsetY) and paints below and above
    /// the ladder's numbers.
    /// </summary>
    abstract class GFXEffect
    {
        private readonly int _lifeSpan;
        private int _age;
        protected RectangleF Region;

        protected GFXEffect(RectangleF region, int lifeSpan)
        {
            Region = region;
            _lifeSpan = lifeSpan;
        }

        internal void IncreaseAge()
        {
            _age++;
        }

        internal bool TimeToDie()
        {
            return _age >= _lifeSpan;
        }

        internal void OffsetY(float offset)
        {
            Region.Offset(0, offset);
        }

        internal abstract void PaintBeforeNumbers(Graphics theGFX);

        internal abstract void PaintAfterNumbers(Graphics theGfx);
    }
}

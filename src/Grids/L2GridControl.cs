/*
 * Makes the grid build an L2GridView by default: RegisterAvailableViewsCore adds a registrator
 * under that name, and CreateDefaultView asks for the view by the same string.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace L2.CommonControls.Grids {
	public class L2GridControl : GridControl {

		public L2GridControl() { }

		#region Overridden Methods

		protected override BaseView CreateDefaultView() {
			
			return base.CreateView("L2GridView");
		}
		
		protected override void RegisterAvailableViewsCore(InfoCollection collection) {
			base.RegisterAvailableViewsCore(collection);
			// Base registrations are added first, so the built-in views stay available next to
			// this one.
			collection.Add(new L2GridInfoRegistrator());
		}

		#endregion
	}
}

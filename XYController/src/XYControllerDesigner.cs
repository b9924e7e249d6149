/*
 * A design-time designer that removes font, colour, scrolling, drag-drop, menu and padding
 * properties from the Properties grid for the control.
 */
namespace XYController 
{
	using System.Windows.Forms.Design;
	using System.Collections;
	public class XYControllerDesigner : ScrollableControlDesigner 
	{
		#region Constructors and Overrides
		protected override void PreFilterProperties(IDictionary properties)
		{
			// The base filter runs first, so the removals act on the full property list.
			base.PreFilterProperties(properties);
			// Remove Properties that we don't want
			properties.Remove("BackgroundImage");
			properties.Remove("Font");
			properties.Remove("ForeColor");
			properties.Remove("RightToLeft");
			properties.Remove("AllowDrop");
			properties.Remove("ContextMenu");
			properties.Remove("ImeMode");
			properties.Remove("AutoScroll");
			properties.Remove("AutoScrollMargin");
			properties.Remove("AutoScrollMinSize");
			properties.Remove("DockPadding");
		}
		#endregion // Constructors and Overrides
	}
}

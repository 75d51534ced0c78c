namespace DxWrapper
{
	/// <summary>
	/// The control that owns the ZoomBoxViews; a view is handed it through Initialize.
	/// </summary>
	public class ZoomBoxCtrl : System.Windows.Forms.UserControl
	{
	}
}

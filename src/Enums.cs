namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Where the tabs are placed: the first word is the side of the control, the second the end
	/// of that side the tabs start from. The horizontal placements come first.
	/// </summary>
	public enum TabOrientation
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		LeftTop,
		LeftBottom,
		RightTop,
		RightBottom
	}

	/// <summary>
	/// Orientation of the text on the tabs.
	/// </summary>
	public enum TextOrientation
	{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// The kind of browser the rendering is meant for. Auto, also named Self, decides from the
	/// browser of the request.
	/// </summary>
	public enum BrowserTarget
	{
		Auto,
		UpLevel,
		DownLevel,
		Self = Auto
	}

	/// <summary>
	/// How the center of a tab is filled when rounded images are used: NotSet and Simple fill it
	/// with the back colour; the merged styles continue the image of one edge into the center.
	/// </summary>
	public enum RoundedImageStyle
	{
		NotSet,
		Simple,
		LeftMergedWithCenter,
		RightMergedWithCenter
	}
}

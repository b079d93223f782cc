namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Specifies the directions in which a control can be resized.
	/// </summary>
	public enum ControlResizeMode {
		/// <summary>
		/// The control cannot be resized.
		/// </summary>
		None,

		/// <summary>
		/// The width of the control can be resized.
		/// </summary>
		Horizontal,

		/// <summary>
		/// The height of the control can be resized.
		/// </summary>
		Vertical,

		/// <summary>
		/// The width and height of the control can be resized.
		/// </summary>
		Both,
	}
}

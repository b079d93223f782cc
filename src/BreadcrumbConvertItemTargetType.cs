namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Specifies the direction of a <see cref="Breadcrumb.ConvertItemNeeded"/> conversion.
	/// </summary>
	public enum BreadcrumbConvertItemTargetType {
		/// <summary>
		/// A typed path is converted to the trail of items.
		/// </summary>
		Item,

		/// <summary>
		/// The selected item is converted to a path.
		/// </summary>
		Path,
	}
}

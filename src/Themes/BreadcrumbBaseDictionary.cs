namespace QuaneniaSoftware.Windows.Controls.Navigation.Themes {
	using QuaneniaSoftware.Windows.Themes;

	/// <summary>
	/// Represents a base resource dictionary for a <see cref="Breadcrumb"/>.
	/// </summary>
	public abstract class BreadcrumbBaseDictionary : ThemedResourceDictionary {

		/// <summary>
		/// Identifies the themed resource dictionary group.
		/// </summary>
		public const string GroupName = "Breadcrumb";

		/// <summary>
		/// Gets the group the dictionary belongs to.
		/// </summary>
		/// <value>A value that is used to categorize themed resource dictionaries.</value>
		public override string Group { get { return GroupName; } }
	}
}

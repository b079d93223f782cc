using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents a <see cref="NavigationBarOptionsWindow"/> item associated with a <see cref="NavigationPane"/>.
	/// </summary>
	public class NavigationBarOptionsWindowItem
	{
		private bool active;
		private NavigationPane pane;
		private string title;

		internal NavigationPane Pane
		{
			get { return pane; }
			set { pane = value; }
		}

		/// <summary>
		/// Gets or sets whether the <see cref="NavigationPane"/> is visible in the <see cref="NavigationBar"/>.
		/// </summary>
		public bool Active
		{
			get { return active; }
			set { active = value; }
		}

		/// <summary>
		/// Gets or sets a title to be displayed for the <see cref="NavigationPane"/>.
		/// </summary>
		public string Title
		{
			[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used in XAML binding.")]
			get { return title; }
			set { title = value; }
		}
	}
}

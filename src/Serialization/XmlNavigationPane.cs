using System.Xml.Serialization;
using System.Windows;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Serialization;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Serialization {
	/// <summary>
	/// Stores information for a serialized <see cref="NavigationPane"/>.
	/// </summary>
	[XmlType("NavigationPane")]
	public class XmlNavigationPane : XmlObjectBase {

		private string name;
		private Visibility visibility;

		/// <summary>
		/// Gets or sets the name of the <see cref="NavigationPane"/>.
		/// </summary>
		/// <value>The name of the <see cref="NavigationPane"/>.</value>
		[XmlAttribute]
		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets or sets the visibility of the <see cref="NavigationPane"/>.
		/// </summary>
		/// <value>The visibility of the <see cref="NavigationPane"/>.</value>
		[XmlAttribute]
		public Visibility Visibility {
			get { return this.visibility; }
			set { this.visibility = value; }
		}

	}

}

using QuaneniaSoftware.Windows.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Xml.Serialization;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Serialization
{
	/// <summary>
	/// Represents the configuration of a <see cref="NavigationBar"/>.
	/// </summary>
	[XmlType("NavigationBarLayout")]
	public class XmlNavigationBarLayout : XmlObjectBase
	{
		/// <summary>
		/// Returns the maximum number of top-level <see cref="NavigationPane"/> instances that can be large at the same time.
		/// </summary>
		[XmlAttribute]
		public int MaxLargePaneCount
		{
			get { return maxLargePaneCount; }
			set { maxLargePaneCount = value; }
		}

		/// <summary>
		/// Returns the name of the selected top-level <see cref="NavigationPane"/>.
		/// </summary>
		[XmlAttribute]
		public string SelectedPaneName
		{
			get { return selectedPaneName; }
			set { selectedPaneName = value; }
		}

		private XmlNavigationPaneCollection items = new XmlNavigationPaneCollection();
		private int maxLargePaneCount = 5;
		private string selectedPaneName;

		/// <summary>
		/// Returns the collection of top-level <see cref="NavigationPane"/> instances.
		/// </summary>
		[XmlElement("NavigationPane")]
		public XmlNavigationPaneCollection Items
		{
			get { return items; }
		}
	}
}

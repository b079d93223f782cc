using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using QuaneniaSoftware.Windows.Serialization;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Serialization {
	/// <summary>
	/// Provides methods for serializing <see cref="NavigationBar"/> instances.
	/// </summary>
	public class NavigationBarLayoutSerializer : XmlSerializerBase<NavigationBar, XmlNavigationBarLayout> {

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationBarLayoutSerializer"/> class.
		/// </summary>
		public NavigationBarLayoutSerializer() : base() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationBarLayoutSerializer"/> class.
		/// </summary>
		/// <param name="layout">The root node of this serializer.</param>
		public NavigationBarLayoutSerializer(XmlNavigationBarLayout layout) : base(layout) {
		}

		/// <summary>
		/// Applies serialized settings to a <see cref="NavigationBar"/>.
		/// </summary>
		/// <param name="obj">The object to which to apply the serialized settings.</param>
		/// <param name="layout">The serialized layout.</param>
		private void ApplyToBar(NavigationBar obj, XmlNavigationBarLayout layout) {

			// Validate
			if (obj.Items.Count != layout.Items.Count)
				throw new SerializationException("The navigation bar does not have the same number of panes as the XML layout.");

			// Apply
			List<NavigationPane> newPanes = new List<NavigationPane>();
			int selectedIndex = -1;
			foreach (XmlNavigationPane node in layout.Items) {
				NavigationPane item = ApplyToPane(obj, node);
				if (item == null)
					continue;
				if (item.Name == layout.SelectedPaneName)
					selectedIndex = newPanes.Count;
				newPanes.Add(item);
			}
			if (obj.ItemsSource == null)
				obj.Items.Clear();
			obj.ItemsSource = newPanes;
			obj.MaxLargePaneCount = layout.MaxLargePaneCount;
			if (selectedIndex != -1)
				obj.SelectedIndex = selectedIndex;

			// Fire the ObjectDeserialized event
			if (this.ObjectDeserializedHandler != null)
				this.ObjectDeserializedHandler(this, new ItemSerializationEventArgs(obj, layout));

		}

		/// <summary>
		/// Applies serialized settings to a <see cref="NavigationPane"/>.
		/// </summary>
		/// <param name="bar">The owner <see cref="NavigationBar"/>.</param>
		/// <param name="paneNode">The serialized <see cref="NavigationPane"/>.</param>
		/// <returns>A <see cref="NavigationPane"/>.</returns>
		private NavigationPane ApplyToPane(NavigationBar bar, XmlNavigationPane paneNode) {

			// Search
			NavigationPane result = null;
			for (int index = 0; index < bar.Items.Count; index++) {
				result = bar.ItemContainerGenerator.ContainerFromIndex(index) as NavigationPane;
				if (result == null)
					continue;
				if (result.Name == paneNode.Name) {
					result.Visibility = paneNode.Visibility;
					break;
				}
				result = null;
			}

			// Validate
			if (result == null)
				throw new SerializationException(String.Format(System.Globalization.CultureInfo.CurrentCulture,
					"Unable to find NavigationBar with a name of {0}.", paneNode.Name
				));

			// Fire the ObjectDeserialized event
			if (this.ObjectDeserializedHandler != null)
				this.ObjectDeserializedHandler(this, new ItemSerializationEventArgs(result, paneNode));

			// Return
			return result;
		}

		/// <summary>
		/// Creates a root node for the specified object.
		/// </summary>
		/// <param name="bar">The object for which to create the root serialization node.</param>
		/// <returns>A new root serialization node.</returns>
		private XmlNavigationBarLayout CreateLayoutNode(NavigationBar bar) {
			if (bar == null)
				throw new ArgumentNullException("bar");

			// Build
			XmlNavigationBarLayout result = new XmlNavigationBarLayout();
			result.MaxLargePaneCount = bar.MaxLargePaneCount;

			// Track selected existing pane
			NavigationPane selectedPane = bar.SelectedItem as NavigationPane;
			if (selectedPane != null) {
				// Validate
				if (String.IsNullOrEmpty(selectedPane.Name))
					throw new SerializationException("No NavigationPane was found that had a name set.");

				// Set the selected pane name
				result.SelectedPaneName = selectedPane.Name;
			}

			// Add panes
			for (int index = 0; index < bar.Items.Count; index++) {

				// Get the pane
				NavigationPane pane = bar.ItemContainerGenerator.ContainerFromIndex(index) as NavigationPane;
				if (pane == null)
					continue;

				// Serialize
				result.Items.Add(CreatePaneNode(pane));

			}

			// Fire the ObjectSerialized event
			if (this.ObjectSerializedHandler != null)
				this.ObjectSerializedHandler(this, new ItemSerializationEventArgs(bar, result));

			// Return
			return result;
		}

		/// <summary>
		/// Creates a serialization node for the specified pane.
		/// </summary>
		/// <param name="pane">The pane for which to create the serialization node.</param>
		/// <returns>A new serialization node.</returns>
		private XmlNavigationPane CreatePaneNode(NavigationPane pane) {
			if (pane == null)
				throw new ArgumentNullException("pane");

			// Validate
			if (String.IsNullOrEmpty(pane.Name))
				throw new SerializationException("Each pane must have a name set.");

			// Build
			XmlNavigationPane result = new XmlNavigationPane();
			result.Name = pane.Name;
			result.Visibility = pane.Visibility;

			// Fire the ObjectSerialized event
			if (this.ObjectSerializedHandler != null)
				this.ObjectSerializedHandler(this, new ItemSerializationEventArgs(pane, result));

			// Return
			return result;
		}

		/// <summary>
		/// Applies serialized settings to an object of type T.
		/// </summary>
		/// <param name="obj">The object to which to apply the serialized settings.</param>
		public override void ApplyTo(NavigationBar obj) {
			if (this.RootNode == null)
				return;
			this.ApplyToBar(obj, this.RootNode);
		}

		/// <summary>
		/// Creates a root node for the specified object.
		/// </summary>
		/// <param name="obj">The object for which to create the root serialization node.</param>
		/// <returns>A new root serialization node.</returns>
		public override XmlNavigationBarLayout CreateRootNodeFor(NavigationBar obj) {
			return this.CreateLayoutNode(obj);
		}

		/// <summary>
		/// Gets the XmlSerializer to use for serializing or deserializing the root-level serialization node.
		/// </summary>
		/// <returns>The XmlSerializer to use for serializing or deserializing the root-level serialization node.</returns>
		protected override System.Xml.Serialization.XmlSerializer GetXmlSerializer() {
			List<Type> types = new List<Type>();
			types.Add(typeof(XmlNavigationPane));
			if (this.CustomTypes.Count > 0)
				types.AddRange(this.CustomTypes);

			// Create serializer
			return new System.Xml.Serialization.XmlSerializer(typeof(XmlNavigationBarLayout), types.ToArray());
		}

	}
}

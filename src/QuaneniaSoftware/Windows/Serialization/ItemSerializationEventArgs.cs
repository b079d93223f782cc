using System;

namespace QuaneniaSoftware.Windows.Serialization {
	/// <summary>
	/// Provides data for the events raised when an item is serialized or deserialized.
	/// </summary>
	public class ItemSerializationEventArgs : EventArgs {
		private object item;
		private XmlObjectBase node;

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemSerializationEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="node">The serialization node of the item.</param>
		public ItemSerializationEventArgs(object item, XmlObjectBase node) {
			this.item = item;
			this.node = node;
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		public object Item {
			get { return item; }
		}

		/// <summary>
		/// Gets the serialization node of the item.
		/// </summary>
		public XmlObjectBase Node {
			get { return node; }
		}
	}
}

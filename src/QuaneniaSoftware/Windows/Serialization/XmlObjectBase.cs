namespace QuaneniaSoftware.Windows.Serialization {
	/// <summary>
	/// Represents the base class of serialization nodes.
	/// </summary>
	public abstract class XmlObjectBase {
		private object tag;

		/// <summary>
		/// Gets or sets custom data that a serialization event handler stores with the node.
		/// </summary>
		/// <value>The custom data, whose type must be listed in the serializer's custom types.</value>
		public object Tag {
			get { return tag; }
			set { tag = value; }
		}
	}
}

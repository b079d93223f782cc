using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace QuaneniaSoftware.Windows.Serialization {
	/// <summary>
	/// Provides the base class of serializers that save an object to XML through a tree of serialization nodes.
	/// </summary>
	/// <typeparam name="T">The type of the serialized object.</typeparam>
	/// <typeparam name="TNode">The type of the root serialization node.</typeparam>
	public abstract class XmlSerializerBase<T, TNode> where TNode : XmlObjectBase {
		private List<Type> customTypes = new List<Type>();
		private EventHandler<ItemSerializationEventArgs> objectDeserializedHandler;
		private EventHandler<ItemSerializationEventArgs> objectSerializedHandler;
		private TNode rootNode;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlSerializerBase{T, TNode}"/> class.
		/// </summary>
		protected XmlSerializerBase() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlSerializerBase{T, TNode}"/> class.
		/// </summary>
		/// <param name="rootNode">The root node of this serializer.</param>
		protected XmlSerializerBase(TNode rootNode) {
			this.rootNode = rootNode;
		}

		/// <summary>
		/// Occurs after an object has been deserialized.
		/// </summary>
		public event EventHandler<ItemSerializationEventArgs> ObjectDeserialized {
			add { objectDeserializedHandler += value; }
			remove { objectDeserializedHandler -= value; }
		}

		/// <summary>
		/// Occurs after an object has been serialized.
		/// </summary>
		public event EventHandler<ItemSerializationEventArgs> ObjectSerialized {
			add { objectSerializedHandler += value; }
			remove { objectSerializedHandler -= value; }
		}

		/// <summary>
		/// Gets the types, beside the node types, that may be stored in the <see cref="XmlObjectBase.Tag"/> of a node.
		/// </summary>
		public IList<Type> CustomTypes {
			get { return customTypes; }
		}

		/// <summary>
		/// Gets the handlers of the <see cref="ObjectDeserialized"/> event.
		/// </summary>
		protected EventHandler<ItemSerializationEventArgs> ObjectDeserializedHandler {
			get { return objectDeserializedHandler; }
		}

		/// <summary>
		/// Gets the handlers of the <see cref="ObjectSerialized"/> event.
		/// </summary>
		protected EventHandler<ItemSerializationEventArgs> ObjectSerializedHandler {
			get { return objectSerializedHandler; }
		}

		/// <summary>
		/// Gets or sets the root serialization node.
		/// </summary>
		public TNode RootNode {
			get { return rootNode; }
			set { rootNode = value; }
		}

		/// <summary>
		/// Applies the settings of the root node to an object of type T.
		/// </summary>
		/// <param name="obj">The object to which to apply the serialized settings.</param>
		public abstract void ApplyTo(T obj);

		/// <summary>
		/// Creates a root node for the specified object.
		/// </summary>
		/// <param name="obj">The object for which to create the root serialization node.</param>
		/// <returns>A new root serialization node.</returns>
		public abstract TNode CreateRootNodeFor(T obj);

		/// <summary>
		/// Gets the XmlSerializer to use for serializing or deserializing the root-level serialization node.
		/// </summary>
		/// <returns>The XmlSerializer to use for serializing or deserializing the root-level serialization node.</returns>
		protected virtual XmlSerializer GetXmlSerializer() {
			return new XmlSerializer(typeof(TNode), customTypes.ToArray());
		}

		/// <summary>
		/// Reads the root node from XML and applies its settings to the specified object.
		/// </summary>
		/// <param name="xml">The XML written by <see cref="SaveToString"/>.</param>
		/// <param name="obj">The object to which to apply the serialized settings.</param>
		public void LoadFromString(string xml, T obj) {
			using (StringReader reader = new StringReader(xml))
				this.RootNode = (TNode)this.GetXmlSerializer().Deserialize(reader);
			this.ApplyTo(obj);
		}

		/// <summary>
		/// Creates the root node for the specified object and writes it as XML.
		/// </summary>
		/// <param name="obj">The object to serialize.</param>
		/// <returns>The XML.</returns>
		public string SaveToString(T obj) {
			this.RootNode = this.CreateRootNodeFor(obj);
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
				this.GetXmlSerializer().Serialize(writer, this.RootNode);
				return writer.ToString();
			}
		}
	}
}

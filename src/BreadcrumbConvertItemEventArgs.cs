namespace QuaneniaSoftware.Windows.Controls.Navigation {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Markup;

	/// <summary>
	/// Contains information about a <see cref="Breadcrumb.ConvertItemNeeded"/> event.
	/// </summary>
	public class BreadcrumbConvertItemEventArgs : RoutedEventArgs {
		/// <summary>
		/// Only the last value assigned to each of these fields is kept, so a later handler on the
		/// route overwrites an earlier handler's result.
		/// </summary>
		private object item;
		private string path;
		private object rootItem;
		private BreadcrumbConvertItemTargetType targetType;
		private IList trail;

		/// <summary>
		/// Initializes a new instance of the BreadcrumbConvertItemEventArgs class.
		/// </summary>
		/// <param name="targetType">The <see cref="BreadcrumbConvertItemTargetType"/> representing the target conversion direction.</param>
		/// <param name="rootItem">The root item.</param>
		public BreadcrumbConvertItemEventArgs(BreadcrumbConvertItemTargetType targetType, object rootItem) : this(targetType, rootItem, null, null) {
		}
		
		/// <summary>
		/// Initializes a new instance of the BreadcrumbConvertItemEventArgs class.
		/// </summary>
		/// <param name="targetType">The <see cref="BreadcrumbConvertItemTargetType"/> representing the target conversion direction.</param>
		/// <param name="rootItem">The root item.</param>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> to associate with this event.</param>
		public BreadcrumbConvertItemEventArgs(BreadcrumbConvertItemTargetType targetType, object rootItem, RoutedEvent routedEvent) : this(targetType, rootItem, routedEvent, null) {
		}
		
		/// <summary>
		/// Initializes a new instance of the BreadcrumbConvertItemEventArgs class.
		/// </summary>
		/// <param name="targetType">The <see cref="BreadcrumbConvertItemTargetType"/> representing the target conversion direction.</param>
		/// <param name="rootItem">The root item.</param>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> to associate with this event.</param>
		/// <param name="source">An object to set as the source for this event.</param>
		public BreadcrumbConvertItemEventArgs(BreadcrumbConvertItemTargetType targetType, object rootItem, RoutedEvent routedEvent, object source) : base(routedEvent, source) {
			// The root item and the target type are fixed at construction and have no setters, so
			// every handler on the route sees the same conversion direction and root.
			this.rootItem = rootItem;
			this.targetType = targetType;
		}
		
		/// <summary>
		/// Gets or sets the item.
		/// </summary>
		/// <value>An <see cref="Object"/> representing the item.</value>
		public object Item { 
			get { return item; }
			// Only the breadcrumb assembly can assign the item, so a handler converting a path to
			// an item cannot set it through this property and must report its result through
			// Trail.
			internal set { item = value; }
		}

		/// <summary>
		/// Gets or sets the path.
		/// </summary>
		/// <value>A <see cref="String"/> representing the path.</value>
		public string Path { 
			// Writable by handlers, unlike Item, so the text path is the value a handler returns
			// when converting items back into a path; it stays null unless set.
			get { return path; }
			set { path = value; }
		}

		/// <summary>
		/// Gets the root item.
		/// </summary>
		/// <value>An <see cref="Object"/> representing the root item.</value>
		public object RootItem {
			get { return rootItem; }
		}

		/// <summary>
		/// Gets the <see cref="BreadcrumbConvertItemTargetType"/> representing the target conversion direction.
		/// </summary>
		/// <value>A <see cref="BreadcrumbConvertItemTargetType"/> representing the target conversion direction.</value>
		public BreadcrumbConvertItemTargetType TargetType { 
			get { return targetType; }
		}

		/// <summary>
		/// Gets or sets the trail.
		/// </summary>
		/// <value>An <see cref="IList"/> representing the trail.</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public IList Trail { 
			// Null until a handler assigns it, because no constructor initializes the trail;
			// readers must handle a null trail as well as an empty one.
			get { return trail; }
			set { trail = value; }
		}
	}
}

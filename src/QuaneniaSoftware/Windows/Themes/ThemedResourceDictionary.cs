using System;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Represents a resource dictionary that belongs to a theme of a group of controls.
	/// </summary>
	public abstract class ThemedResourceDictionary : ResourceDictionary {

		/// <summary>
		/// Initializes a new instance of the <see cref="ThemedResourceDictionary"/> class, loading its content from <see cref="LocationUri"/>.
		/// </summary>
		protected ThemedResourceDictionary() {
			this.Source = this.LocationUri;
		}

		/// <summary>
		/// Gets the group the dictionary belongs to.
		/// </summary>
		public abstract string Group { get; }

		/// <summary>
		/// Gets the location of the themed resource dictionary.
		/// </summary>
		public abstract Uri LocationUri { get; }

		/// <summary>
		/// Gets the theme for an associated resource dictionary.
		/// </summary>
		public abstract string Theme { get; }

		/// <summary>
		/// Gets the pack URI of a XAML file in the specified assembly.
		/// </summary>
		/// <param name="assembly">The assembly that holds the XAML file.</param>
		/// <param name="resourceName">The name of the file, with dots between its folders, such as <c>.Themes.Sample.xaml</c>.</param>
		/// <returns>The pack <see cref="Uri"/> of the XAML file.</returns>
		protected static Uri GetLocationUri(Assembly assembly, string resourceName) {
			string name = resourceName.TrimStart('.');
			int extensionIndex = name.LastIndexOf('.');
			string path = (extensionIndex > 0 ? name.Substring(0, extensionIndex).Replace('.', '/') + name.Substring(extensionIndex) : name);
			return new Uri(string.Format(CultureInfo.InvariantCulture, "pack://application:,,,/{0};component/{1}", assembly.GetName().Name, path), UriKind.Absolute);
		}
	}
}

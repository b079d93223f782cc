using System;
using System.Collections.Generic;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Provides the theme of controls and the registry of themed resource dictionaries.
	/// </summary>
	public static class ThemeManager {
		private static readonly List<ThemedResourceDictionary> dictionaries = new List<ThemedResourceDictionary>();

		/// <summary>
		/// Identifies the Theme attached dependency property, which is inherited by descendant elements.
		/// </summary>
		public static readonly DependencyProperty ThemeProperty = DependencyProperty.RegisterAttached("Theme", typeof(string), typeof(ThemeManager),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Gets the theme of the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The theme name, or <see langword="null"/> if none is set.</returns>
		public static string GetTheme(DependencyObject obj) {
			return (string)obj.GetValue(ThemeProperty);
		}

		/// <summary>
		/// Sets the theme of the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="value">The theme name.</param>
		public static void SetTheme(DependencyObject obj, string value) {
			obj.SetValue(ThemeProperty, value);
		}

		/// <summary>
		/// Gets the registered themed resource dictionary of the specified group and theme.
		/// </summary>
		/// <param name="group">The group of the dictionary.</param>
		/// <param name="theme">The theme of the dictionary; case is ignored.</param>
		/// <returns>The dictionary, or <see langword="null"/> if none is registered.</returns>
		public static ThemedResourceDictionary GetThemedResourceDictionary(string group, string theme) {
			foreach (ThemedResourceDictionary dictionary in dictionaries) {
				if ((string.Equals(dictionary.Group, group, StringComparison.OrdinalIgnoreCase)) && (string.Equals(dictionary.Theme, theme, StringComparison.OrdinalIgnoreCase)))
					return dictionary;
			}
			return null;
		}

		/// <summary>
		/// Registers a themed resource dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary to register.</param>
		public static void RegisterThemedResourceDictionary(ThemedResourceDictionary dictionary) {
			if (!dictionaries.Contains(dictionary))
				dictionaries.Add(dictionary);
		}
	}
}

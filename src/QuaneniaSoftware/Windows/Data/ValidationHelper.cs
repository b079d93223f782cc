using System;
using System.Globalization;

namespace QuaneniaSoftware.Windows.Data {
	/// <summary>
	/// Provides validation callbacks for dependency properties.
	/// </summary>
	public static class ValidationHelper {

		/// <summary>
		/// Determines whether the specified value is a number that is zero or more.
		/// </summary>
		/// <param name="value">The boxed number to validate.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateDoubleIsPositive(object value) {
			return Convert.ToDouble(value, CultureInfo.InvariantCulture) >= 0;
		}

		/// <summary>
		/// Determines whether the specified value is a number that is zero or more, or <see cref="F:System.Double.NaN"/>.
		/// </summary>
		/// <param name="value">The boxed number to validate.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateDoubleIsPositiveOrNaN(object value) {
			double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
			return (number >= 0) || double.IsNaN(number);
		}
	}
}

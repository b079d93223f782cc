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
			double number;
			return TryGetDouble(value, out number) && (number >= 0);
		}

		/// <summary>
		/// Determines whether the specified value is a number that is zero or more, or <see cref="F:System.Double.NaN"/>.
		/// </summary>
		/// <param name="value">The boxed number to validate.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateDoubleIsPositiveOrNaN(object value) {
			double number;
			return TryGetDouble(value, out number) && ((number >= 0) || double.IsNaN(number));
		}

		/// <summary>
		/// Converts a boxed number to a <see cref="double"/>.
		/// </summary>
		/// <param name="value">The boxed number.</param>
		/// <param name="number">The converted number.</param>
		/// <returns><c>true</c> if the value is a number; otherwise, <c>false</c>.</returns>
		private static bool TryGetDouble(object value, out double number) {
			number = double.NaN;
			if ((!(value is IConvertible)) || (value is string) || (value is bool) || (value is char))
				return false;
			number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
			return true;
		}
	}
}

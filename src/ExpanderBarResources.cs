namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Provides the texts of the evaluation notes shown by an <see cref="ExpanderBar"/>.
	/// </summary>
	internal static class ExpanderBarResources {
		/// <summary>
		/// Gets the copyright notice.
		/// </summary>
		public static string Copyright {
			get { return "Copyright (c) the product's owner. All rights reserved."; }
		}

		/// <summary>
		/// Gets the title of the evaluation notes.
		/// </summary>
		public static string EvaluationVersion {
			get { return "Evaluation Version"; }
		}

		/// <summary>
		/// Gets the evaluation notes.
		/// </summary>
		public static string SampleNotes {
			get { return "This is an evaluation version of the navigation controls. No license was found for this product."; }
		}
	}
}

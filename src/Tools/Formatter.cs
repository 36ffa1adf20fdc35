/*
 * Holds a numeric truncation helper.
 */
namespace QuasaRix.Tools {
	public class Formatter {
		
		/// <summary>
		/// Truncates toward zero to three decimals: 1.23456 becomes 1.234, and -1.2345 becomes
		/// -1.234.
		/// </summary>
		static public double toDoublePercentage(double value) {
			return (long)( value * 1000d )/1000d;
		}

		public Formatter() {
		}
	}
}

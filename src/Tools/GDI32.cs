/*
 * Declares an internal class with only an empty constructor.
 */
namespace QuasaRix.Tools {
	internal class GDI32 {
		public GDI32() {
		}
	}
}

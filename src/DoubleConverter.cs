using System;
using System.ComponentModel;
using System.Globalization;

namespace QuasaRix
{
	/// <summary>
	/// Property grid converter that shows double values with at most three decimal places, for
	/// example 2.5 as "2.5" and 1.23456 as "1.235".
	/// </summary>
	public class DoubleConverter : System.ComponentModel.DoubleConverter
	{
//		 Overrides the CanConvertFrom method of TypeConverter.
		// The ITypeDescriptorContext interface provides the context for the
		// conversion. Typically, this interface is used at design time to 
		// provide information about the design-time container.
		public override bool CanConvertFrom( ITypeDescriptorContext context,Type sourceType )
		{
			if( sourceType == typeof(double ))
			{
				return true;
			}
			return base.CanConvertFrom( context,sourceType );
		}

		public override object ConvertTo(ITypeDescriptorContext context,   CultureInfo culture, object value, Type destinationType)
		{
		        // The culture and destinationType arguments are ignored, so the result is always a
		        // string in the current thread culture.
		        return String.Format("{0:0.###}",value);
		} 
		
		public DoubleConverter()
		{
		}
	}
}

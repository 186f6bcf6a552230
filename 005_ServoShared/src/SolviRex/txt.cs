/*
 * Formats a double for display: negative precisions give '$'-prefixed uppercase hexadecimal with
 * at least that many digits, 0 to 9 give fixed decimals, anything else an empty string.
 */
namespace SolviRex
{
	public class txt
	{
		public static string ValToText(double Value, int Precision)
		{
			// Converts a number to a text string with the specified precision number.  To display hex
			// values (for integer) use Precision=-2 for byte (FF), -4 for word (FFFF), -8 for long (FFFFFFFF)
			string Result;
			switch(Precision)
			{
				// The value is truncated toward zero to a long, then cast to uint; 255 with -4
				// gives "$00FF", 3.7 with -2 gives "$03".
				case -9: {Result=string.Format("${0:X9}",(uint)(long)Value);break;}
				case -8: {Result=string.Format("${0:X8}",(uint)(long)Value);break;}
				case -7: {Result=string.Format("${0:X7}",(uint)(long)Value);break;}
				case -6: {Result=string.Format("${0:X6}",(uint)(long)Value);break;}
				case -5: {Result=string.Format("${0:X5}",(uint)(long)Value);break;}
				case -4: {Result=string.Format("${0:X4}",(uint)(long)Value);break;}
				case -3: {Result=string.Format("${0:X3}",(uint)(long)Value);break;}
				case -2: {Result=string.Format("${0:X2}",(uint)(long)Value);break;}
				case -1: {Result=string.Format("${0:X1}",(uint)(long)Value);break;}
				// Example: 3.14159 with 2 gives "3.14" where the culture uses '.' as the decimal
				// separator.
				case 0: {Result=string.Format("{0:F0}",Value);break;}
				case 1: {Result=string.Format("{0:F1}",Value);break;}
				case 2: {Result=string.Format("{0:F2}",Value);break;}
				case 3: {Result=string.Format("{0:F3}",Value);break;}
				case 4: {Result=string.Format("{0:F4}",Value);break;}
				case 5: {Result=string.Format("{0:F5}",Value);break;}
				case 6: {Result=string.Format("{0:F6}",Value);break;}
				case 7: {Result=string.Format("{0:F7}",Value);break;}
				case 8: {Result=string.Format("{0:F8}",Value);break;}
				case 9: {Result=string.Format("{0:F9}",Value);break;}
				default: {Result="";break;}
			}
			return(Result);
		}
	}
}

/*
 * Reads a fixed-width field of exactly Len bytes from the stream, keeping only the characters that
 * come before the first zero byte.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RenlaRio
{
	public class FileIO
	{
		public FileIO ()
		{
		}

		public string ReadFixedLengthString(System.IO.BinaryReader br, int Len)
		{
			int i;
			byte B;
			StringBuilder Temp = new StringBuilder();
			bool Valid=true;
			for (i=0; i<Len; i++)
			{
				B=br.ReadByte();
				// Once a zero byte is seen, the rest of the field is still read, so the stream
				// always advances by Len bytes, but those bytes are dropped.
				if (B==0) Valid=false;
				if (Valid) 
					Temp.Append(System.Convert.ToChar(B) );
			}		
			return Temp.ToString();
		}
	}
}

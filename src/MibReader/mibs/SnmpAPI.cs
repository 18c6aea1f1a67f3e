/*
 * Names the text encoding, "UTF-8", in a static field that code may reassign.
 */
using System;

namespace MibReader.mibs
{
	public class SnmpAPI
	{
		public static System.String ENCODING = "UTF-8";
	}
}

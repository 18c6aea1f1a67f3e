/*
 * One SUPPORTS part of agent capabilities: module, included groups and variations.
 */
using System;

namespace MibReader.mibs.parser
{
	public class ACModule
	{
		public System.Collections.ArrayList variation;
		public System.Collections.ArrayList groups;
		public System.String supports;
    }
}

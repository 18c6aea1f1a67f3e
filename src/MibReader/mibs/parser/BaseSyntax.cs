using System;
using System.IO;

namespace MibReader.mibs.parser
{
	public interface BaseSyntax
	{
		/*
		* sets the RangeList
		*/
		
		void  setRange(RangeList range);
		/*
		* gets the RangeList
		*/
		
		RangeList getRange();
		/*
		* gets the Name
		*/
		
		System.String getName();
		/*
		* gets the Type
		*/
		
		int getType();
        /*
         * gets the Syntax
        */

        BaseSyntax getSyntax();
		/**
		* Write the Elements 
		*/
		
		void  writeElements(BinaryWriter a, BinaryWriter b);
	}
}

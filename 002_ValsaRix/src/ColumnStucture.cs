using System;
using System.ComponentModel;

namespace ValsaRix
{
	/// <summary>
	/// Summary description for ColumnStucture.
	/// </summary>
	public class ColumnStucture : IComparable
	{
		#region Memers
		/// <summary>
		/// All fields start at -1, an empty string or 0 until they are set.
		/// </summary>
		public int ColumnNumber = -1;
		public int index = -1;
		public string name = "";
		public string Image = "";
		public string ColumnKey = "";
		public int width=0;



		#endregion
	
		#region Properties

        /// <summary>
        /// Shown read-only in a PropertyGrid even though it has a setter.
        /// </summary>
        [ReadOnly(true)]
        [ParenthesizePropertyName(true)]
        public string Name
		{
			get 
			{
                return name;
			}
			set 
			{
				name = value;
			}
		}

		public int Index
		{
			get 
			{
				return index;
			}
			set 
			{
				index = value;
			}
		}

		public int Width
		{
			get 
			{
				return width;
			}
			set 
			{
				width = value;
			}
		}

		#endregion

		#region Interface Methods
		/// <summary>
		/// Orders columns only by index. The argument must be a ColumnStucture, or the cast throws.
		/// </summary>
		public int CompareTo(object objColumnStructure) // IComparable Member   
		{ 			
			// Comparing two columns means comparing their indexes.
			ColumnStucture objCompareColumnColumnStructure = (ColumnStucture)objColumnStructure;

			// Check if we are Smaller .. 			
			if ( objCompareColumnColumnStructure.index > this.index ) 				return -1; 			

			// Check if we are the same 			
			if ( objCompareColumnColumnStructure.index == this.index ) 				return 0; 			

			// We are Bigger 			
			return 1; 		
		}
		#endregion
	}
}

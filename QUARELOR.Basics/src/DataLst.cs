using RG.Basics;

namespace QUARELOR.Basics
{
	/// <summary>
	/// Summary description for DatLstEntry.
	/// </summary>
	public class DatLstEntry
	{
		protected string m_Label;
		protected string m_Value;

		/// <summary>
		/// Creates a copy of an instance of DatLstEntry
		/// </summary>
		/// <param name="p_Dle">A reference to the instance to be copied from.</param>
		public DatLstEntry(DatLstEntry p_Dle)
		{
			m_Label = p_Dle.label ;
			m_Value = p_Dle.val ;
		}

		/// <summary>
		/// Creates a DatLstEntry and sets Label and Value
		/// </summary>
		/// <param name="p_Label">The Label to be given.</param>
		/// <param name="p_Val">The Value to be given.</param>
		public DatLstEntry(string p_Label,string p_Val)
		{
			m_Label = p_Label;
			m_Value = p_Val;
		}
	
		/// <summary>
		/// Sets or gets the Label.
		/// </summary>
		public string label
		{
			set
			{
				m_Label = value;
			}
			get
			{
				return m_Label;
			}
		}

		/// <summary>
		/// Converts the entry content into a string
		/// </summary>
		/// <returns>The label and its value separated by a space
		/// a hyphen and another space.</returns>
		public override string ToString()
		{
			return (m_Label + " - " + m_Value);
		}

		/// <summary>
		/// Sets or gets the value.
		/// </summary>
		public string val
		{
			set
			{
				m_Value = value;
			}
			get
			{
				return m_Value;
			}
		}
	}

	/// <summary>
	/// Summary description for DataLst.
	/// </summary>
	public class DataLst : RsltLst
	{
		public static implicit operator Rslt(DataLst p_DLst)
		{
			Rslt r = p_DLst.getRslt();
			return (r);
		}
	
		/// <summary>
		/// Accesses one element using an index within the list.
		/// </summary>
		public DatLstEntry this[int p_index]
		{
			get
			{
				DatLstEntry dle = (DatLstEntry)base[p_index];
				return dle; 
			}
			set { base[p_index] = value; }
		}
	
		/// <summary>
		/// Gets the index (number in the list) for a connected label and value
		/// </summary>
		/// <param name="p_AVal">The value of the element.</param>
		/// <returns>The index of the element. In case it does not exists, -1</returns>
		public int getIdxByVal(string p_AVal)
		{
			int i;
			int r=-1;
			// A linear search that stops at the first match; with duplicate values the lowest
			// index wins.
			int max = this.Count;
			for(i=0;i<max;i++)
			{
				DatLstEntry dle = this[i];
				if(p_AVal == dle.val)
				{
					r = i;
					// Setting i to max ends the loop after the first match.
					i = max;
				}
			}
			return r;
		}

		/// <summary>
		/// Gets the label by which a connected value could be found.
		/// </summary>
		/// <param name="p_AVal">The value of the element.
		/// In case of an error it is written into the status.</param>
		/// <returns>The label of the element as an RsltString.</returns>
		public RsltString getLabelByVal(string p_AVal)
		{
			int i;
			// Starts out holding the searched value, so when no entry matches the value itself
			// comes back in place of a label.
			RsltString r = new RsltString(p_AVal);
			int max = this.Count;
			for(i=0;i<max;i++)
			{
				DatLstEntry dle = this[i];
				if(p_AVal == dle.val)
				{
					r.theString = dle.label;
					i = max;
				}
			}
			return r;
		}

		/// <summary>
		/// Sorts a 2 dimensional array of strings.
		/// </summary>
		/// <param name="p_array">The array to be sorted by its first index.</param>
		public static void simplSort(ref string[,] p_array)
		{
			// Cocktail sort over an index array: rows are never moved while sorting, only the
			// indices, then copied once at the end.
			bool tDoit;
			string tSrt; /*sort value*/
			string tCmp; /*compare value*/
			int i,i1;
			int tmp;
			int maxI = p_array.GetUpperBound(0);
			int maxwI = maxI + 1;
			// With zero or one row there is nothing to sort and the array is left untouched.
			if(maxwI > 1)
			{	
				int[] sortI = new int[maxwI];
				for(i=0;i<maxwI;i++)
				{
					sortI[i] = i;
				}
				do
				{
					tDoit = false;
					for(i=1;i<maxwI;i++)
					{
						i1 = i;
						tmp = sortI[i-1];
						tSrt = p_array[tmp,0];
						tCmp = p_array[sortI[i],0];
						// Carries a larger key forward as far as it goes in one pass; the i <=
						// maxI check stops it at the last row.
						while((string.Compare(tSrt,tCmp) > 0)&&(i <= maxI))
						{
							tDoit = true;
							sortI[i-1] = sortI[i];
							sortI[i] = tmp;
							i++;
							if(i <= maxI)
							{
								tCmp = p_array[sortI[i],0];
							}
						}
						i = i1;
					}
					// Backward pass stops at i > 1, so index 0 is never compared here; the forward
					// pass covers it on the next round.
					for(i=maxI;i>1;i--)
					{
						i1 = i;
						tmp = sortI[i];
						tSrt = p_array[tmp,0];
						tCmp = p_array[sortI[i-1],0];
						// Compares ordinally by the current culture via string.Compare; equal keys
						// are never swapped, so their order is kept.
						while((string.Compare(tSrt,tCmp) < 0)&&(i > 1))
						{
							tDoit = true;
							sortI[i] = sortI[i-1];
							sortI[i-1] = tmp;
							i--;
							tCmp = p_array[sortI[i-1],0];
						}
						i = i1;
					}
				}
				while(tDoit);
            
				// Only the first two columns are copied, so any wider array loses its extra
				// columns. Example: rows {"b","2"},{"a","1"} become {"a","1"},{"b","2"}.
				string[,] temp = new string[maxwI,2];
				for(i=0;i<maxwI;i++)
				{
					temp[i,0] = p_array[sortI[i],0];
					temp[i,1] = p_array[sortI[i],1];
				}
				p_array = temp;
			}
		}
	
		/// <summary>
		/// Creates an instance of DataLst using a given array of strings.
		/// </summary>
		/// <param name="p_Lst">The array used to fill the new DataLst.</param>
		public DataLst(string[,] p_Lst) : base()
		{
			init();
			int i;
			// GetUpperBound(0) + 1 is the row count; an empty first dimension adds no entries.
			int max = p_Lst.GetUpperBound(0) + 1;
			for(i=0;i<max;i++)
			{
				Add(new DatLstEntry(p_Lst[i,0],p_Lst[i,1]));
			}
			setOK();
		}
	
		/// <summary>
		/// Copies an instance of DataLst.
		/// </summary>
		/// <param name="p_DatLst">A reference to the instance to be copied from.</param>
		public DataLst(DataLst p_DatLst) : base()
		{
			init();
			// Copies references, so entries are shared with the source list, not duplicated.
			AddRange(p_DatLst.ToArray());
			setOK();
		}
	
		/// <summary>
		/// Creates an instance of DataLst.
		/// </summary>
		public DataLst() : base()
		{}
	
		/// <summary>
		/// Creates an instance of DataLst, and sets its capacity 
		/// to a given size.
		/// </summary>
		/// <param name="p_Size">The new capacity.</param>
		public DataLst(int p_Size) : base(p_Size)
		{}

		/// <summary>
		/// Builds an data list from a two-column Rslt2DArray.
		/// </summary>
		/// <param name="p_ResT">A reference to an existing Rslt2DArray the first column is the 
		/// label the optional second column the value.</param>
		public DataLst(ref RsltTable p_ResT) : base()
		{
			init();
			int i,i1;
			int maxr = p_ResT.Count;
			i1 = 0;
			// With a single column the label is reused as the value.
			if(p_ResT.getColSize() > 1)
			{
				i1 = 1;
			}
			for(i=0;i<maxr;i++)
			{
				// Unlike the other constructors this one never calls setOK.
				this.Add(new DatLstEntry(p_ResT[i][0],p_ResT[i][i1]));
			}
		}
	}
}

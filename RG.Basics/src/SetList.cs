// RG.SetList.cs
//
// Represents sets.

using System;
using System.Collections;

namespace RG.Basics
{
/// <summary>
/// The list is meant to hold strings only. The indexer casts every element to string, so anything
/// else added through the base class fails on read.
/// </summary>
public class SetList : RsltLst
{
  
  //****************************************************************
  // Constructors:
  //****************************************************************

  /// <summary>
  /// Standard constructor of this class.
  /// </summary>
  public SetList()
  {
    init();
  }  


  /// <summary>
  /// Copy constructor from an appropriate 2D array.
  /// </summary>
  public SetList(Rslt2DArray p_2DArr)
  {
    // The status starts as notInit and is replaced by the array's status at the end. A failed
    // array therefore yields an empty list carrying its error.
    init();
    int llen = p_2DArr.Count;
    if(p_2DArr.isOK() )
    {
      for(int laux = 0; laux < llen; laux++)
      {
        // Only column 0 is copied, one string per row; the loop bound is p_2DArr.Count.
        Add((string)p_2DArr.getCell(0,laux) );
      }
    }
    setRsltStat(p_2DArr);
  }
  
  
  /// <summary>
  /// Copy constructor.
  /// </summary>
  public SetList(SetList p_sLst)
    :base(p_sLst)
  {
    // init() runs after the base copy and replaces any status with notInit. setRsltStat then
    // copies the status of the source list.
    init();
    setRsltStat(p_sLst);
  }
  
  /// <summary>
  /// Copy construct from whatever collection.
  /// </summary>
  public SetList(ICollection p_Coll)
    :base(p_Coll)
  {
    // The status stays notInit even though the elements are copied, so isOK() is false until Add,
    // join or setOK is called.
    init();
  }
  
  
  /// <summary>
  /// This routine should be called exclusively by the constructors only.
  /// </summary>
  private void init()
  {
    m_Rslt = new Rslt(RsltStatVal.notInit);
  }
  
  
  //****************************************************************
  // Operators & index properties:
  //**************************************************************** 

  /// <summary>
  /// Indexer.
  /// </summary>
  public string this[int p_index]
  {
    get
    {
      string lstr =(string)base[p_index];
      return lstr;
    }
    set{base[p_index] = value;}
  }


  /// <summary>
  /// Cast operator from Rslt2DArray.
  /// </summary>
  public static implicit operator SetList(Rslt2DArray p_resT)
  {
    SetList lstLst = new SetList(p_resT);
    return lstLst;
  }
  
  
  //****************************************************************
  // Methods:
  //****************************************************************
  
  /// <summary>
  /// Adds a string.
  /// </summary>
  public int Add(string p_val)
  {
    int laux = base.Add(p_val);
    setOK();
    return laux;
  }
  
  
  /// <summary>
  /// Removes multiple entries from the list.
  /// </summary>
  public void distinct()
  {
    // Duplicates are found only as neighbours, so the list must be sorted first; its original
    // order is lost.
    Sort();
    int idx, len = Count-1;
    
    for(idx = 0; idx < len; idx++)
    {
      if( this[idx].Equals(this[idx+1]) )
      {
        // After a removal the index steps back so the new neighbour pair is compared again. For
        // example, "a","a","a" needs two removals at index 0.
        RemoveAt(idx);
        len = Count-1;
        idx--;
      }
    }
  }
  
  
  /// <summary>
  /// Takes the intersection with the argument list. Both lists get sorted.
  /// </summary>
  /// <param name="p_aLst"></param>
  public void intersect(SetList p_aLst)
  {
    int cmp;
    int iThis, iArgm, lenThis, lenArgm;
    string strThis, strArgm;
    // The comparison here is culture-invariant, and both lists are sorted by the same comparer.
    Comparer lCompare = Comparer.DefaultInvariant;
    
    // Both lists must be sorted before the merge walk. The argument list is sorted in place, which
    // is a visible side effect for the caller.
    p_aLst.Sort(lCompare);
    Sort(lCompare);
    
    lenThis = Count;
    lenArgm = p_aLst.Count;
    iThis = 0;
    iArgm = 0;
    // This is a merge-style walk. An element of this list that is smaller than the current
    // argument element cannot occur later in the argument list, so it is removed; a larger one
    // advances the argument index.
    while( iThis < lenThis && iArgm < lenArgm)
    {
      strArgm = p_aLst[iArgm];
      strThis = this[iThis];
      cmp = lCompare.Compare(strThis, strArgm);
      if(cmp < 0)
      {
        RemoveAt(iThis);
        lenThis = Count;
      }
      else if(cmp == 0)
      {
        // Duplicates pair one to one. For example, ["a","a"] intersected with ["a"] keeps a single
        // "a", because the second "a" is removed in the trailing loop.
        iArgm++;
        iThis++;
      }
      else
      {
        iArgm++;
      }
    }
    lenThis = Count;
    // Once the argument list is exhausted, every remaining element of this list has no partner and
    // is dropped.
    while(iThis < lenThis)
    {
      base.RemoveAt(iThis);
      lenThis = Count;
    }
  }
  
  
  /// <summary>
  /// Joins the specified lists. For example 'p_aLst.join(p_bLst)' adds the entries of
  /// 'p_bLst' to 'p_aLst'.
  /// </summary>
  public void join(SetList p_aLst)
  {
    // Entries are added without checking for duplicates; use merge to keep the list unique.
    IEnumerator lIE = p_aLst.GetEnumerator();
    while( lIE.MoveNext() )
    {
      // base.Add skips this class's Add, so setOK is called once after the loop instead. An empty
      // argument list still sets OK.
      base.Add(lIE.Current);
    }
    setOK();
  }
  
  
  /// <summary>
  /// Merges multiple elemts of the list.
  /// </summary>
  public void merge(SetList p_aLst)
  {
    join(p_aLst);
    distinct();
  }
  
  
  /// <summary>
  /// Subtracts the elements of the argument set from the unique set of the enclosing object.
  /// </summary>
  /// <param name="p_subtLst"></param>
  public void subtract(SetList p_subtLst)
  {
    int iIdx, iVl;
    int wrkLen = Count;
    int subtLen = p_subtLst.Count;
    
    // This is an O(n*m) scan using Equals and needs no sorting, so the order of this list is kept.
    // Every occurrence of a matching value is removed, not just one.
    for(iIdx = 0; iIdx < wrkLen; iIdx++)
    {
      object lThis = this[iIdx];
      for(iVl = 0; iVl < subtLen; iVl++)
      {
        object lArg = p_subtLst[iVl];
        if( lThis.Equals(lArg) )
        {
          RemoveAt(iIdx);
          // This leaves the inner loop and steps back the index, so the element that has moved
          // into slot iIdx is checked too.
          iVl = subtLen;
          wrkLen = Count;
          iIdx--;
        }
      }
    }
  }
  
}//class SetList
}//namespace RG.Basics

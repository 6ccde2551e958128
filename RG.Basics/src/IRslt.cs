// IRslt.cs
//
// The basis interface of classes that report their state.

using System;
using System.Collections;


namespace RG.Basics
{
/// <summary>
/// Implementers carry one status value plus a list of info strings, and most methods of the library
/// report through these instead of throwing.
/// </summary>
public interface IRslt
{

  //****************************************************************
  // Methods:
  //**************************************************************** 
  
  /// <summary>
  /// Concatenates an additional info string to the string list.
  /// Sets m_ResStat = RsltStatVal.isInfo unless really 'isOK'.
  /// </summary>
  void addRsltAddInfo(string p_AddInfo);


  /// <summary>
  /// Concatenates additional info strings to the string list.
  /// If the status of the passed object is worse than the one of the
  /// current one the current status is set to the status of the passed
  /// object.
  /// </summary>
  void addRsltAddInfo(IRslt p_Res);


  /// <summary>
  /// Compares the passed object p_Res with this one. If the passed object has a worse
  /// status, then the status of this object is set to the status of the passed object
  /// and true is returned. Otherwise false returned.
  /// </summary>
  bool checkRslt(IRslt p_Res);


  /// <summary>
  /// Returns true if the argument is empty or calls isOK(p_Res).
  /// </summary>
  bool emptyIsOK(IRslt p_Res);


  /// <summary>
  /// Returns a copy.
  /// </summary>
  Rslt getRslt();


  /// <summary>
  /// Returns the last info string.
  /// </summary>
  string getRsltLastMsg();


  /// <summary>
  /// Returns the status value of result message.
  /// </summary>
  int getRsltStatVal();


  /// <summary>
  /// Returns a copy of the intern element list.
  /// </summary>
  ArrayList getRsltAddInfo();


  /// <summary>
  /// Returns true if m_ResStat equals p_Stat.
  /// </summary>
  bool isInStat(int p_Stat);


  /// <summary>
  /// Returns true if m_ResStat equals RsltStatVal:isOK.
  /// </summary>
  bool isOK();


  /// <summary>
  /// Returns true if isOK() returns false.
  /// </summary>
  bool notOK();


  /// <summary>
  /// Resets all variables to 'notInit'.
  /// </summary>
  void resetRslt();


  /// <summary>
  /// Sets the the enclosing object to 'inError'.
  /// </summary>
  void setInError(string ErrMsg);


  /// <summary>
  /// Sets the status to isOK and adds a corresponding message.
  /// </summary>
  void setOK();


  /// <summary>
  /// Sets the status of the enclosing object to the passed exception.
  /// </summary>
  void setRsltByExcp(Exception p_Excp);


  /// <summary>
  /// Sets status and info from the passed function object.
  /// </summary>
  void setRsltStat(IRslt p_aRes);
  
  
  /// <summary>
  /// Sets status and info from the passed function object and append an info message.
  /// </summary>
  void setRsltStat(IRslt p_aRes, string p_Err);
  
  
  /// <summary>
  /// Sets rslt status only.
  /// </summary>
  void setRsltStat(int p_aResStat);


  /// <summary>
  /// Sets rslt status and last message only.
  /// </summary>
  void setRsltStat(int p_aResStat, string p_LastMsg);
}
}

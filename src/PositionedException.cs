/*
 * An exception that stores a line and column and appends them to its message as "At
 * (line,column)". Each pair of accessors returns the same two stored values.
 */
using System;

class PositionedException : SystemException
{
  int line;
  int column;
  public int GetColumnNumber () => column;
  public int GetLineNumber () => line;
  public int GetLine () => line;
  public int GetColumn () => column;

  public PositionedException (string message, int line, int column)
  : base(String.Format ("{0}. At ({1},{2})", message, line, column))
  {
    this.line = line;
    this.column = column;
  }
}

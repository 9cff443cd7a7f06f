/*
 * Event payload holding the changed key with its old and new values; the parameterless constructor
 * leaves all three null.
 */
using System;

public class ValueUpdateEventArgs : EventArgs
{
  public ValueUpdateEventArgs(string key, object oldValue, object newValue)
  {
    this.key = key;
    this.oldValue = oldValue;
    this.newValue = newValue;
  }

  public ValueUpdateEventArgs()
  {

  }

  public string key { get; set; }

  public object oldValue { get; set; }

  public object newValue { get; set; }
}

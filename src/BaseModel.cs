/*
 * Base class for data models that tell subscribers about value changes: code that changes a value
 * calls DispatchValueUpdate, which raises valueUpdateEvent with the key and the old and new
 * values.
 */
using System;

public class BaseModel
{
  public BaseModel()
  {
  }

  /// 当属性的值发生了变化，会发出此通知
  public event EventHandler<ValueUpdateEventArgs> valueUpdateEvent;

  /// 派发一个值更新通知，每次值改变的时候都要发送一个通知
  public void DispatchValueUpdate(string key, object oldValue, object newValue)
  {
    // Copying the delegate first means an unsubscribe between the null check and the call cannot
    // leave it null.
    EventHandler<ValueUpdateEventArgs> ev = valueUpdateEvent;

    if (ev != null)
    {
      ev(this, new ValueUpdateEventArgs(key, oldValue, newValue));
    }
  }
  //派发一个值更新通知 传递已经定义好的 ValueUpdateEventArgs，每次值改变的时候都要发送一个通知
  public void DispatchValueUpdate(ValueUpdateEventArgs args)
  {
    EventHandler<ValueUpdateEventArgs> ev = valueUpdateEvent;

    if (ev != null)
    {
      ev(this, args);
    }
  }
}

/*
 * Lazily created singleton cache that keeps one model instance per model type and creates it on
 * first request.
 */
using System.Collections.Generic;
using System;

public class ModelMgr
{
  private static ModelMgr mInstance;
  public static ModelMgr Instatance
  {
    get
    {
      if (mInstance == null)
      {
        mInstance = new ModelMgr();
      }
      return mInstance;
    }
  }

  private ModelMgr()
  {
    dictionary = new Dictionary<string, BaseModel>();
  }

  private Dictionary<string, BaseModel> dictionary;


  private void OnDestroy()
  {
    dictionary.Clear();
    dictionary = null;
  }

  public T GetModel<T>() where T : BaseModel
  {
    Type type = typeof(T);

    if (dictionary.ContainsKey(type.Name))
    {
      return dictionary[type.Name] as T;
    }

    // Activator.CreateInstance needs a public parameterless constructor. Entries are keyed by the
    // type's simple Name, not its full name.
    T t = Activator.CreateInstance(type) as T;
    dictionary.Add(type.Name, t);
    return t;
  }
}

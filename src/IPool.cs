/// <summary>
/// A component kept by PrefabPool: OnCreate when the pool makes a copy, OnUse when it is taken out,
/// OnDes when it is given back.
/// </summary>
public interface IPool
{
    void OnCreate(SimplePool poolMgr, PrefabPool pool);

    void OnUse();

    void OnDes();
}

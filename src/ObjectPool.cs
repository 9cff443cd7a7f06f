/*
 * Keeps, for each entry of objectPrefabs, a list of inactive instances, hands them out and takes
 * them back, matching each object to its prefab by GameObject name. Awake publishes the component
 * through the static instance, and Start fills the lists, so pooledObjects stays null and the get
 * and return methods cannot be used before Start has run. Instances are renamed to their prefab's
 * name when created, because that name is the only key PoolObject uses to find the list to return
 * them to.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    public static ObjectPool instance;

    public GameObject[] objectPrefabs;
    /// <summary>
    /// Read by index against objectPrefabs; prefabs past the end of this array get
    /// defaultBufferAmount instead.
    /// </summary>
    public int[] amountToBuffer;

    public int defaultBufferAmount = 3;

    protected GameObject containerObject;

    //用于存放池中的对象
    public List<GameObject>[] pooledObjects;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        //初始化

        containerObject = gameObject;
        containerObject.transform.SetParent(transform, false);
        containerObject.transform.position = new Vector3(0, 0, 0);

        //初始化存放容器
        pooledObjects = new List<GameObject>[objectPrefabs.Length];

        // Example: three prefabs with amountToBuffer {5, 2} prewarm 5, 2 and 3 instances, the
        // third falling back to defaultBufferAmount.
        int i = 0;
        foreach (GameObject objectPrefab in objectPrefabs)
        {            
            pooledObjects[i] = new List<GameObject>();
            int bufferAmount;

            if (i < amountToBuffer.Length)
                bufferAmount = amountToBuffer[i];
            else
                bufferAmount = defaultBufferAmount;

            for (int n = 0; n < bufferAmount; n++)
            {
                GameObject newObj = Instantiate(objectPrefab) as GameObject;
                // Instantiate appends "(Clone)" to the name; restoring the prefab name is what
                // lets PoolObject match the object later.
                newObj.name = objectPrefab.name;
                PoolObject(newObj);
            }
            i++;
        }

    }

    public GameObject GetObjectForType(string objectType, bool onlyPooled = false)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];

            // The first prefab with a matching name wins and break ends the search, so a later
            // prefab with the same name is never served.
            if (prefab.name == objectType)
            {
                if (pooledObjects[i].Count > 0)
                {
                    // Takes from the front of the list, so the oldest returned object is reused
                    // first.
                    GameObject pooledObject = pooledObjects[i][0];
                    pooledObjects[i].RemoveAt(0);
                    // Detaching moves the object to the scene root; it keeps the local position,
                    // scale and rotation that PoolObject reset.
                    pooledObject.transform.parent = null;
                    pooledObject.SetActive(true);

                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    GameObject newObj = Instantiate(objectPrefabs[i]) as GameObject;
                    newObj.name = objectPrefabs[i].name;
                    return newObj;
                }
                // With onlyPooled set and the list empty, control falls through to return null
                // instead of instantiating.
                break;
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as GetObjectForType, but both pooled and new objects are attached to parent with
    /// SetParent, which keeps their world position.
    /// </summary>
    public GameObject GetRectTransfromForType(string objectType, Transform parent, bool onlyPooled = false)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];

            if (prefab.name == objectType)
            {
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];
                    pooledObjects[i].RemoveAt(0);
                    pooledObject.transform.SetParent(parent);
                    pooledObject.SetActive(true);

                    return pooledObject;
                }
                else if (!onlyPooled)
                {
                    GameObject newObj = Instantiate(objectPrefabs[i]) as GameObject;
                    newObj.name = objectPrefabs[i].name;
                    newObj.transform.SetParent(parent);
                    return newObj;
                }
                break;
            }
        }
        return null;
    }

    /// <summary>
    /// 放回
    /// </summary>
    /// <param name="obj"></param>
    public void PoolObject(GameObject obj)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            // An object whose name matches no prefab is left as it is: still active and not added
            // to any list.
            if (objectPrefabs[i].name == obj.name)
            {              
                obj.SetActive(false);

                // Parked under the pool object with position, scale and rotation reset, so a later
                // get starts from a neutral transform.
                obj.transform.SetParent(containerObject.transform);
                obj.transform.localPosition = Vector2.zero;
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = Vector3.zero;

                pooledObjects[i].Add(obj);              

                break;
            }

        }
    }

}

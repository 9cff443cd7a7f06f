using UnityEngine;

// Screens the scripts open only by type (typeof / GetUI<T>); their prefabs carry no behaviour of their own here.

/*
 * Survives scene loads; when another instance of its type exists, destroys its own GameObject.
 */
using UnityEngine;

public class dont : MonoBehaviour
{
    public void Awake()
    {
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

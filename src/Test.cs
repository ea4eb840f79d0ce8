using UnityEngine;
using UnityEngine.EventSystems;

public class Test : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //タッチが開始されたとき
        if (Input.GetMouseButtonDown(0))
        {
            //UIをタッチしていなかったら
            if (EventSystem.current.IsPointerOverGameObject() == false)
            {

            }
            //マルチタッチすべてに対して行う
            foreach (Touch t in Input.touches)
            {
                // Each touch is checked by its fingerId. The no-argument form only checks the
                // mouse pointer.
                if (EventSystem.current.IsPointerOverGameObject(t.fingerId) == false)
                {

                }
            }
        }
    }
}

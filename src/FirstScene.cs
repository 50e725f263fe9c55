using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirstScene : MonoBehaviour
{
    public float speed;

    public RectTransform LUI;
    public RectTransform RUI;

    public GameObject p1;
    public GameObject p2;
    bool playersMet;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Once the players have come within 4.5 units the panels slide off in both directions,
        // even if the players part again. The coroutine is started again every frame until this
        // component is removed.
        if (playersMet || Vector3.Distance(p1.transform.position, p2.transform.position) < 4.5f)
        {
            playersMet = true;
            LUI.transform.position = Vector3.MoveTowards(LUI.transform.position, new Vector3(-1300f, 0, 0), Time.deltaTime * speed);
            RUI.transform.position = Vector3.MoveTowards(RUI.transform.position, new Vector3(1800f, 0, 0), Time.deltaTime * speed);
            StartCoroutine(DEAD());
        }

        
    }

    IEnumerator DEAD()
    {
        yield return new WaitForSeconds(4.0f);
        // Removing only this component ends the intro while the panels stay at their off-screen
        // positions.
        Destroy(this.gameObject.GetComponent<FirstScene>());
    }
}

/*
 * Activates at most one of the child PlayAnimation objects, including inactive ones, based on the
 * girl index held by the scene's PRallyGameCoreView. This runs each time the object is enabled.
 */
using UnityEngine;

public class GirlSelect : MonoBehaviour
{
    public PlayAnimation[] transforms;
    private Draterex.PRallyGameCoreView gameCore;
    int girlIndex;

	// Use this for initialization
	void Start () 
    {
       
	}

    void Awake()
    {
        gameCore = GameObject.FindObjectOfType<Draterex.PRallyGameCoreView>();
        transforms = GetComponentsInChildren<PlayAnimation>(true);
       
    }

    void OnEnable()
    {
        SelectGirl();
    }

	// Update is called once per frame
	void Update () 
    {
		
	}

    public void SelectGirl()
    {

        if(gameCore.PRallyGameCore == null)
        {
            // Until the core object exists, the selection retries every 0.1 seconds through
            // Invoke.
            Invoke("SelectGirl", 0.1f);
            return;
        }

        for (int i = 0; i < transforms.Length; i++)
        {
            // Children map in reverse order: girl index 0 activates child 2, and girl index 2
            // activates child 0.
            if (i == 2 - gameCore.PRallyGameCore.GirlIndex)
            {
                transforms[i].gameObject.SetActive(true);
            }
            else
            {
                transforms[i].gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Shows or hides this object by setting its material color to white or clear each frame from
 * visible. Other methods toggle visible, deactivate the object or fire the Animator's
 * PlayAnimation trigger.
 */
using UnityEngine;

public class Popup : MonoBehaviour {

    private Animator animator;
    public bool visible;
	
	// Use this for initialization
	void Start () {
        // Starts hidden so nothing shows before the first Update.
        renderer.material.color = Color.clear;
        animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if(visible){
            renderer.material.color = Color.white;
        }
        else{
            renderer.material.color = Color.clear;
        }
	}
	
    void MakeInactive(){
		gameObject.SetActive(false);
	}

    void MakeVisible(){
		visible = true;
	}

    void MakeInvisible(){
		visible = false;
	}

    void PlayAnimation(){
        animator.SetTrigger("PlayAnimation");
    }
}

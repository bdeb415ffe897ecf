/*
 * Runs configured trigger groups. Each frame, Update checks every group's inputs and runs its
 * outputs when all of them hold, while player enter and exit events run the groups that list those
 * inputs. HasPlayerInTrigger, set by the collider events, feeds STAY_TRIGGER checks. Outputs go
 * through SuperTriggerPlayer.ExecuteOutputs; when it returns false because of a SINGLE_EXECUTION
 * output, Update stops evaluating later groups that frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuperTrigger : MonoBehaviour {
	public List<TriggerGroup> triggerGroups;
    bool HasPlayerInTrigger;
	
	// Update is called once per frame
	void Update () {
        foreach(TriggerGroup tg in triggerGroups){
			// Outputs run only when the inputs pass, thanks to short-circuiting, and the break
			// happens only after a group has run and reported false.
			if(CheckInputsTruth(tg.actionInputs) && 
				!SuperTriggerPlayer.ExecuteOutputs(tg.actionOutputs))
				break;
		}
	}
	
	/// <summary>
	/// Returns true only if every input holds, so an empty list gives true and its group fires
	/// every frame. ENTER_TRIGGER and EXIT_TRIGGER always fail here, which leaves those groups to
	/// the collider callbacks.
	/// </summary>
	bool CheckInputsTruth(List<ActionInput> actionInputs){
		foreach (ActionInput inputAction in actionInputs){
            switch (inputAction.action){
                case ActionInput.ActionType.ENTER_TRIGGER:
                    return false;
                case ActionInput.ActionType.EXIT_TRIGGER:
                    return false;
                case ActionInput.ActionType.STAY_TRIGGER:
                    if(!HasPlayerInTrigger) return false;
                    break;
				case ActionInput.ActionType.PRESS_KEY:
					// GetKeyDown is true only on the frame the key goes down, so the condition
					// holds once per press.
					if(!Input.GetKeyDown(inputAction.keyToPress)) return false;
				    break;
                case ActionInput.ActionType.OBJECT_ACTIVE:
					Debug.Log("checking for active object");
                    if(inputAction.objectCheck == null || !inputAction.objectCheck.activeInHierarchy) return false;
                    break;
            }
        }
		return true;
	}

    void OnTriggerEnter(Collider other){
        // Only colliders tagged Player count.
        if (other.CompareTag("Player")){
            HasPlayerInTrigger = true;
           foreach(TriggerGroup tg in triggerGroups){
                foreach (ActionInput inputAction in tg.actionInputs){
                    // Outputs run once per matching ENTER_TRIGGER entry, without checking the
                    // group's other inputs, and their return value is ignored.
                    if (inputAction.action == ActionInput.ActionType.ENTER_TRIGGER){
                        SuperTriggerPlayer.ExecuteOutputs(tg.actionOutputs);
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {   
        if (other.CompareTag("Player")){
            HasPlayerInTrigger = false;
            foreach(TriggerGroup tg in triggerGroups){
                foreach (ActionInput inputAction in tg.actionInputs){
                    // Mirrors the enter case: each EXIT_TRIGGER entry runs its group's outputs
                    // once, regardless of other inputs.
                    if (inputAction.action == ActionInput.ActionType.EXIT_TRIGGER){
                        SuperTriggerPlayer.ExecuteOutputs(tg.actionOutputs);
                    }
                }
            }
        }
    }
}

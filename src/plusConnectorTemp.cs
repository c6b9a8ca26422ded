/*
 * Unity component whose only method returns the fixed string "test".
 */
using UnityEngine;

public class PlusConnectorTemp : MonoBehaviour {
	public string text(){
		return "test";
	}
}

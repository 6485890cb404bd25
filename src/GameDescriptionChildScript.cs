/*
 * When enabled, copies this object's description objects and images into fixed slots of the
 * GameDescriptionScript on "GameDescriptionObject", chosen by SceneNumber, then disables itself.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameDescriptionChildScript : MonoBehaviour {

	public int SceneNumber;

	public List<GameObject> DescriptionGameObject;
	public List<Image> DescriptionGameObjectImage;
	GameDescriptionChildScript script;

	GameDescriptionScript _target;


	void OnEnable() {

		script = GetComponent<GameDescriptionChildScript> ();

		_target = GameObject.Find ("GameDescriptionObject").GetComponent<GameDescriptionScript> ();

		if (_target.enabled) {

			// Scene 1 fills slots 1 and 2, so both lists need at least two entries; scene 4 needs
			// one. Other scene numbers copy nothing.
			if (SceneNumber == 1) {

					
				_target.DescriptionObjects [1] = DescriptionGameObject [0];
				_target.DescriptionObjects [2] = DescriptionGameObject [1];
				_target.DescriptionObjectsImage [1] = DescriptionGameObjectImage [0];
				_target.DescriptionObjectsImage [2] = DescriptionGameObjectImage [1];
			
			} else if (SceneNumber == 4) {

				_target.DescriptionObjects [6] = DescriptionGameObject [0];
				_target.DescriptionObjectsImage [6] = DescriptionGameObjectImage [0];

			}

			
		}

		// Runs even when the target is disabled.
		script.enabled = false;

	}
}

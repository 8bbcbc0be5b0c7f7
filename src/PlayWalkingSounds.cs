/*
 * Plays a random clip through this object's AudioSource while the linked character controller
 * moves faster than 0.1, at most once per timeInterval seconds, louder at higher speed.
 */
using UnityEngine;

public class PlayWalkingSounds : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		audioSource = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update()
	{
		// The timer stops growing once past the interval, so the next step sounds as soon as
		// movement resumes.
		if (timeSincePlay > timeInterval)
		{
			float currentAmp = characterController.velocity.magnitude;
			Debug.Log(characterController.velocity);
			Debug.Log(currentAmp.ToString());
			if (currentAmp > 0.1f)
			{
				int random = Random.Range(0, audioClips.Length);
				// Speed doubles as volume scale, so 0.5 plays at half volume.
				audioSource.PlayOneShot(audioClips[random], currentAmp);
				timeSincePlay = 0;
			}
		}
		else
		{
			timeSincePlay += Time.deltaTime;
		}
	}
	
	public float timeInterval = 0.7f;

	public CharacterController characterController;

	public AudioClip[] audioClips;

	AudioSource audioSource;

	float timeSincePlay;
}

using UnityEngine;

/// <summary>
/// Collectible that spins, flies to the player once the pickup radius is entered, and on contact
/// adds one to every trophy counter.
/// </summary>
public class Trophy : MonoBehaviour {

	public Vector3 rotation= new Vector3(0, 80, 0);
	public Vector3 rotationGain= new Vector3(10, 20, 10);
	public float startSpeed = 3;
	public float speedGain =0.2f;

	public	AudioClip collectSound;	

	bool collected;
	Transform player;
	//TriggerParent for pickup radius
	TriggerParent triggerParent;

	GUIManager gui;
	TrophyDisplay[] trophyDisplays;
	GemDisplay gd;

	LevelUIManager lvlManager;

	void Awake()
	{

		lvlManager =FindObjectOfType(typeof(LevelUIManager)) as LevelUIManager;

		trophyDisplays =FindObjectsOfType(typeof(TrophyDisplay)) as TrophyDisplay[];

		gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;
		gui = FindObjectOfType(typeof(GUIManager)) as GUIManager;

		//check if tagged as Trophy
		if (tag !="Trophy") 
		{
			tag="Trophy";
			Debug.LogWarning("'Coin' script attached to object not tagged 'Coin', tag added automatically",transform);


		}

		//setup collider on main trophy the same as for other main colliders
		collider.isTrigger = true;

		//check if TriggerParent present to  extend trigger range with triggerParent class
		//see if we can find it, maybe there's one attached as a child already
		triggerParent = GetComponentInChildren<TriggerParent>();
		if (!triggerParent) 
		{
			//create a child trigger object entirely on our own an attach to this object
			GameObject go = new GameObject();
			go.name = "Bounds";

			go.AddComponent("SphereCollider");
			// Pickup radius of 7 units, centred on the trophy and moving with it as a child.
			go.GetComponent<SphereCollider>().radius = 7;
			go.GetComponent<SphereCollider>().isTrigger =true;

			//parent it to this object - so it moves with it
			go.transform.parent = transform;
			//align to this object's position
			go.transform.position = transform.position;
			
			//attach triggerParent component
			go.AddComponent("TriggerParent");

			//asign our triggerParent
			triggerParent = GetComponentInChildren<TriggerParent>();
			
			//set objects that can trigger the parent collider
			triggerParent.tagsToCheck = new string[1] {"Player"};
			
			Debug.LogWarning("No pickup radius 'bounds' trigger attached to coin: " + transform.name + ", one has been added automatically",go );

			

		}
		
		
		
	}

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		


	}
	
	// Update is called once per frame
	void Update () {
	
		//add rotation to bonus
		transform.Rotate(rotation * Time.deltaTime);

		//Check for player within triggerParent
		if(triggerParent.collided)
		{
			// Once set, collected never resets, so the trophy keeps chasing the player.
			collected = true;
			
		}
		
		if(collected == true)
		{
			// Gains are added per frame, not per second. At 60 fps the first Lerp factor is 3.2 ×
			// 0.0167 ≈ 0.053, about 5% of the remaining distance. Once the factor reaches 1, the
			// trophy lands on the player.
			startSpeed +=speedGain;
			rotation += rotationGain;
			
			transform.position=  Vector3.Lerp(transform.position, player.position, startSpeed * Time.deltaTime);
			
		}	

	}

	void OnTriggerEnter (Collider other) 
	{

		if (other.tag == "Player" ){

			TrophyGet();
		}
	}

	void TrophyGet()
	{

		lvlManager.ShowTrophyCollected();


		if(collectSound){
			AudioSource.PlayClipAtPoint(collectSound, transform.position);
		}
		
		// Counters advance only when a GUIManager exists, but the trophy is destroyed either way.
		if(gui){	


			foreach ( TrophyDisplay display in trophyDisplays)
			{
					display.trophiesCollected +=1;

			}
		}
		//kill trophy
		Destroy(gameObject);	
		
	}


}

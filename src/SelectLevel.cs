/*
 * Builds the level-select screen from saved progress. Start reads a completion flag for each stage
 * from PlayerPrefs, where a missing key counts as 0. It then finds the world titles, stage
 * buttons, locks and scroll view by name and hides every title and button. Finally it hides each
 * lock whose preceding stage or world is flagged 1. The public ShowPhase1–4 methods only take
 * effect after Start has filled these fields: each hides the scroll view and reveals one world's
 * five buttons.
 */
using UnityEngine;


public class SelectLevel : MonoBehaviour {
	
	/// <summary>
	/// Stage buttons, found in Start as "Button1a" through "Button4e", hidden there, and shown a
	/// world at a time by the ShowPhase methods.
	/// </summary>
	private 	GameObject	B1a ;
	private 	GameObject	B1b ;
	private 	GameObject	B1c ;
	private 	GameObject	B1d ;
	private 	GameObject	B1e ;		         	         
	                         	
	private 	GameObject	B2e ;		         	         
	private 	GameObject	B3e ;		         	         
	private 	GameObject	B4e ;	
	private 	GameObject	B2a ;
	private 	GameObject	B2b ;
	private 	GameObject	B2c ;
	private 	GameObject	B2d ;	
	
	private 	GameObject	B3a ;
	private 	GameObject	B3b ;
	private 	GameObject	B3c ;
	private 	GameObject	B3d ;
	
	private 	GameObject	B4a ;
	private 	GameObject	B4b ;
	private 	GameObject	B4c ;
	private 	GameObject	B4d ;	
	
	/// <summary>
	/// Start assigns only M1, to the object named "Scroll View"; every ShowPhase call hides it.
	/// </summary>
	private 	GameObject	M1;
	private 	GameObject	M2;
	private 	GameObject	M3;
	private 	GameObject	M4;
	
	/// <summary>
	/// Start assigns only the b–e locks of each world; a stage's lock is hidden when the stage
	/// before it is flagged 1.
	/// </summary>
	private 	GameObject	L1a ;
	private 	GameObject	L1b ;
	private 	GameObject	L1c ;
	private 	GameObject	L1d ;
	private 	GameObject	L1e ;
	
	private 	GameObject	L2a ;
	private 	GameObject	L2b ;
	private 	GameObject	L2c ;
	private 	GameObject	L2d ;
	private 	GameObject	L2e ;
	
	private 	GameObject	L3a ;
	private 	GameObject	L3b ;
	private 	GameObject	L3c ;
	private 	GameObject	L3d ;
	private 	GameObject	L3e ;
	
	private 	GameObject	L4a ;
	private 	GameObject	L4b ;
	private 	GameObject	L4c ;
	private 	GameObject	L4d ;
	private 	GameObject	L4e ;
	
	/// <summary>
	/// World locks: Lock2 is hidden when is1e is 1, Lock3 when is2e is 1, and Lock4 when is3e is 1.
	/// </summary>
	private 	GameObject	L2;
	private 	GameObject	L3;
	private 	GameObject	L4;

								
	/// <summary>
	/// World title objects, hidden in Start and shown by ShowPhase1–3; no fourth title is looked
	/// up.
	/// </summary>
	private 	GameObject	w1;
	private 	GameObject	w2;
	private 	GameObject	w3;			                         	
				                         	  			                          										  
    /// <summary>
    /// Flags copied from PlayerPrefs in Start; only the value 1 counts as complete in the checks
    /// below.
    /// </summary>
    public int isLevelOneCompleted ;
	public int is1a;
	public int is1b;
	public int is1c;
	public int is1d;
	public int is1e;
	
	public int is2a;
	public int is2b;
	public int is2c;
	public int is2d;
	public int is2e;

	public int is3a;
	public int is3b;
	public int is3c;
	public int is3d;
	public int is3e;
	


    // Use this for initialization
    void Start () {
		
		// This and is1a both read "IsTestLevelOneCompleted"; the Lock1b check uses this field.
		isLevelOneCompleted =  PlayerPrefs.GetInt("IsTestLevelOneCompleted", 0);
		 
		is1a = PlayerPrefs.GetInt("IsTestLevelOneCompleted", 0);
		is1b = PlayerPrefs.GetInt("IsLevel1bCompleted", 0);
		is1c = PlayerPrefs.GetInt("IsLevel1cCompleted", 0);
		is1d = PlayerPrefs.GetInt("IsLevel1dCompleted", 0);
		is1e = PlayerPrefs.GetInt("IsLevel1eCompleted", 0);
		
		is2a = PlayerPrefs.GetInt("IsLevel2aCompleted", 0);
		is2b = PlayerPrefs.GetInt("IsLevel2bCompleted", 0);
		is2c = PlayerPrefs.GetInt("IsLevel2cCompleted", 0);
		is2d = PlayerPrefs.GetInt("IsLevel2dCompleted", 0);
		is2e = PlayerPrefs.GetInt("IsLevel2eCompleted", 0);
		
		is3a = PlayerPrefs.GetInt("IsLevel3aCompleted", 0);
		is3b = PlayerPrefs.GetInt("IsLevel3bCompleted", 0);
		is3c = PlayerPrefs.GetInt("IsLevel3cCompleted", 0);
		is3d = PlayerPrefs.GetInt("IsLevel3dCompleted", 0);
		is3e = PlayerPrefs.GetInt("IsLevel3eCompleted", 0);
			
		// GameObject.Find matches only active objects, so every lookup has to run before the
		// SetActive(false) calls further down; after that these objects can no longer be found by
		// name.
		w1 = GameObject.Find("Worldtitle1");
		w2 = GameObject.Find("Worldtitle2");
		w3 = GameObject.Find("Worldtitle3");
		
		B1a = GameObject.Find ("Button1a");
		B1b = GameObject.Find ("Button1b");
		B1c = GameObject.Find ("Button1c");
		B1d = GameObject.Find ("Button1d");
		B1e = GameObject.Find ("Button1e");
		       	
 		B2a = GameObject.Find ("Button2a");
		B2b = GameObject.Find ("Button2b");
		B2c = GameObject.Find ("Button2c");
		B2d = GameObject.Find ("Button2d");
		B2e = GameObject.Find ("Button2e");
		       	
		B3a = GameObject.Find ("Button3a");
		B3b = GameObject.Find ("Button3b");
		B3c = GameObject.Find ("Button3c");
		B3d = GameObject.Find ("Button3d");		
		B3e = GameObject.Find ("Button3e");		
		
		B4a = GameObject.Find ("Button4a");
		B4b = GameObject.Find ("Button4b");
		B4c = GameObject.Find ("Button4c");
		B4d = GameObject.Find ("Button4d");
		B4e = GameObject.Find ("Button4e");
				
		L1b = GameObject.Find("Lock1b");
		L1c = GameObject.Find("Lock1c");
		L1d = GameObject.Find("Lock1d");
		L1e = GameObject.Find("Lock1e");	
		
		L2b = GameObject.Find("Lock2b");
		L2c = GameObject.Find("Lock2c");
		L2d = GameObject.Find("Lock2d");
		L2e = GameObject.Find("Lock2e");
		
		L3b = GameObject.Find("Lock3b");
		L3c = GameObject.Find("Lock3c");
		L3d = GameObject.Find("Lock3d");
		L3e = GameObject.Find("Lock3e");
		
		L4b = GameObject.Find("Lock4b");
		L4c = GameObject.Find("Lock4c");
		L4d = GameObject.Find("Lock4d");
		L4e = GameObject.Find("Lock4e");	
			
		
		L2 = GameObject.Find("Lock2");
		L3 = GameObject.Find("Lock3");
		L4 = GameObject.Find("Lock4");
		
		// Only the first of the four M fields is looked up.
		M1 = GameObject.Find("Scroll View");						                         
		
		
		// Every world's title and buttons start hidden, so nothing is selectable until a ShowPhase
		// method runs.
		NGUITools.SetActive(w1, false);
		NGUITools.SetActive(w2, false);
		NGUITools.SetActive(w3, false);
		
		NGUITools.SetActive(B1a, false);
		NGUITools.SetActive(B1b, false);
		NGUITools.SetActive(B1c, false);
		NGUITools.SetActive(B1d, false);
		NGUITools.SetActive(B1e, false);
		
		NGUITools.SetActive(B2a, false);
		NGUITools.SetActive(B2b, false);
		NGUITools.SetActive(B2c, false);
		NGUITools.SetActive(B2d, false);
		NGUITools.SetActive(B2e, false);
		
		
		NGUITools.SetActive(B3a, false);
		NGUITools.SetActive(B3b, false);
		NGUITools.SetActive(B3c, false);
		NGUITools.SetActive(B3d, false);
		NGUITools.SetActive(B3e, false);
		
		
		NGUITools.SetActive(B4a, false);
		NGUITools.SetActive(B4b, false);
		NGUITools.SetActive(B4c, false);
		NGUITools.SetActive(B4d, false);
		NGUITools.SetActive(B4e, false);
		
		
		// Unlock chain: finishing a stage removes the next stage's lock, e.g. is1b == 1 hides
		// Lock1c. Finishing a world's last stage (1e, 2e, 3e) removes the next world's lock
		// instead. A lock stays shown when its flag is 0 or any value other than 1.
		if (isLevelOneCompleted == 1)
		{
			NGUITools.SetActive(L1b, false);	
		}

		if (is1b == 1)
		{
			NGUITools.SetActive(L1c, false);	
		}
		
		if (is1c == 1)
		{
			NGUITools.SetActive(L1d, false);	
		}		
		
		if (is1d == 1)
		{
			NGUITools.SetActive(L1e, false);	
		}				
		
		if (is1e == 1)
		{
			NGUITools.SetActive(L2, false);	
		}						
		
		
		if (is2a == 1)
		{
			NGUITools.SetActive(L2b, false);	
		}
		
		if (is2b == 1)
		{
			NGUITools.SetActive(L2c, false);	
		}
		
		if (is2c == 1)
		{
			NGUITools.SetActive(L2d, false);	
		}
		
		if (is2d == 1)
		{
			NGUITools.SetActive(L2e, false);	
		}

		if (is2e == 1)
		{
			NGUITools.SetActive(L3, false);	
		}
		
		if (is3a == 1)
		{
			NGUITools.SetActive(L3b, false);	
		}
		
		if (is3b == 1)
		{
			NGUITools.SetActive(L3c, false);	
		}
		
		if (is3c == 1)
		{
			NGUITools.SetActive(L3d, false);	
		}
		if (is3d == 1)
		{
			NGUITools.SetActive(L3e, false);	
		}		

		if (is3e == 1)
		{
			NGUITools.SetActive(L4, false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		        
		
		
    }
	
	
	/// <summary>
	/// Locks are not touched here: their state is decided once in Start. ShowPhase calls only turn
	/// objects on, so opening a second world leaves the first world's buttons visible.
	/// </summary>
	public void ShowPhase1 () 
	{		
		NGUITools.SetActive(M1, false);

		NGUITools.SetActive(w1, true);
		
		NGUITools.SetActive(B1a, true);
		NGUITools.SetActive(B1b, true);
		NGUITools.SetActive(B1c, true);
		NGUITools.SetActive(B1d, true);
		NGUITools.SetActive(B1e, true);		        
				
		
	}
	
	/// <summary>
	/// Same steps as ShowPhase1 for world 2, with the title shown before the scroll view is hidden.
	/// </summary>
	public void ShowPhase2 () 
	{			        
		NGUITools.SetActive(w2, true);
		NGUITools.SetActive(M1, false);
				
		NGUITools.SetActive(B2a, true);
		NGUITools.SetActive(B2b, true);
		NGUITools.SetActive(B2c, true);
		NGUITools.SetActive(B2d, true);
		NGUITools.SetActive(B2e, true);	
		
		
	}
	
	/// <summary>
	/// Same as ShowPhase2 for world 3's title and buttons.
	/// </summary>
	public void ShowPhase3 () 
	{
		NGUITools.SetActive(w3, true);		
		NGUITools.SetActive(M1, false);
				
		NGUITools.SetActive(B3a, true);
		NGUITools.SetActive(B3b, true);
		NGUITools.SetActive(B3c, true);
		NGUITools.SetActive(B3d, true);
		NGUITools.SetActive(B3e, true);
	}
	
	/// <summary>
	/// Shows world 4's buttons without a title, since no fourth title object is held.
	/// </summary>
	public void ShowPhase4 () 
	{			 		      
		NGUITools.SetActive(M1, false);
				
		NGUITools.SetActive(B4a, true);
		NGUITools.SetActive(B4b, true);
		NGUITools.SetActive(B4c, true);
		NGUITools.SetActive(B4d, true);
		NGUITools.SetActive(B4e, true);
		
	}
}

/*
 * Builds a 2D level from a short starting platform and a terrain stretch of random width, then
 * makes offset copies of both and passes the width to the camera and GameManager. The first
 * CreateNewTerrain call instantiates the platform and the terrain. Later calls reuse the stored
 * terrain object: they rebuild it at a new random width and reshape it so it continues from the
 * platform's last vertex. Each call then replaces the copies, starts the camera's panoramic setup
 * and, two seconds later, sets the game state to Panoramic.
 */
using UnityEngine;
using System.Collections;

public class TerraGen : MonoBehaviour
{
	public int terrainWidth;
	public GameManager GM;
	private MainCamera theMainCamScript;
	public Material Terrain2DMaterial;
	public Material TerrainCapMaterial;
	public Material Platform2DMaterial;
	/// <summary>
	/// Once set, this holds only the starting platform, so the terrain always joins the platform's
	/// last vertex.
	/// </summary>
	private GameObject _lastTerrain2D;
	/// <summary>
	/// The x at which the terrain starts; it grows by the platform width, so the terrain is placed
	/// at 30.
	/// </summary>
	private float _lastTargetPos;
	private GameObject BasePlatform;
	private GameObject BaseTerrain;
	private GameObject ClonePlatform;
	private GameObject CloneTerrain;
	/// <summary>
	/// Added to each base piece's position to place its copy.
	/// </summary>
	public Vector3 positionOffset;

	void Start ()
	{
		theMainCamScript = Camera.main.gameObject.GetComponent<MainCamera> ();
		if (!theMainCamScript) {
			Debug.Log ("Maincam script NON trovato!");
		}
	}

	public void CreateNewTerrain ()
	{
		// BaseTerrain is unset on the first call, so that call builds both pieces; every later
		// call goes to the rebuild branch.
		if (!BaseTerrain) {
			CreateStartingPlatform2D (Vector2.zero);
			CreateTerrain2D (new Vector2 (_lastTargetPos, 0f));
		} else {
			// Rebuilds the existing terrain in place, with a width of 200 to 379 because Unity's
			// integer Random.Range excludes its maximum.
			TerrainEditor2D terrainEditor = BaseTerrain.GetComponent<TerrainEditor2D> ();
			terrainEditor.Width = Random.Range (200, 380);
			terrainWidth = terrainEditor.Width;
			GameManager.Instance.PanoramaWidth = terrainWidth;
			terrainEditor.CreateTerrain ();
			// Reshaping from the platform's last vertex keeps the join seamless after the width
			// changes.
			terrainEditor.RandomizeTerrain (_lastTerrain2D.GetComponent<TerrainEditor2D> ().GetLastVertexPoint ());
			terrainEditor.UpdateCollider ();
		}

		// Runs after either branch, so the copies always mirror the current pieces.
		CloneTerrain2D ();

		// The camera script is looked up again here instead of reusing the value from Start.
		theMainCamScript = Camera.main.gameObject.GetComponent<MainCamera> ();
		if (!theMainCamScript) {
			Debug.Log ("Maincam script NON trovato!");
		} else {
			theMainCamScript.terrainWidth = terrainWidth;
			theMainCamScript.InitPanoramic ();
		}

		// The switch to Panoramic comes two seconds after InitPanoramic.
		StartCoroutine (delayPanoramic ());
	}

	IEnumerator delayPanoramic ()
	{
		yield return new WaitForSeconds (2f);
		GM.myFSM = FSM.State.Panoramic;
	}

	void Update ()
	{

	}

	void CreateStartingPlatform2D (Vector2 position)
	{
		// The platform is 30 wide and 20 high; its random settings are assigned after
		// CreateTerrain and are read by RandomizeTerrain, which gets no start point.
		GameObject platformObject = TerrainEditor2D.InstantiateTerrain2D (position);
		TerrainEditor2D platformEditor = platformObject.GetComponent<TerrainEditor2D> ();
		platformEditor.MainMaterial = Platform2DMaterial;
		platformEditor.CapMaterial = TerrainCapMaterial;
		platformEditor.Width = 30;
		platformEditor.Height = 20;
		platformEditor.CreateTerrain ();

		platformEditor.RndAmplitude = 0.1f;
		platformEditor.RndHillsCount = 1;
		platformEditor.RndHeight = 10f;
		platformEditor.TextureSize = -2;
		platformEditor.CapHeight = 0.75f;
		platformEditor.CapOffset = 0.38f;
		platformEditor.CreateCap = true;
		platformEditor.RandomizeTerrain ();
		platformEditor.UpdateCollider ();

		// The terrain starts where the platform ends.
		_lastTargetPos += platformEditor.Width;
		_lastTerrain2D = platformObject;
		BasePlatform = platformObject;
	}

	void CreateTerrain2D (Vector2 position)
	{
		GameObject terrainObject = TerrainEditor2D.InstantiateTerrain2D (position);
		TerrainEditor2D terrainEditor = terrainObject.GetComponent<TerrainEditor2D> ();
		terrainEditor.MainMaterial = Terrain2DMaterial;
		terrainEditor.CapMaterial = TerrainCapMaterial;
		terrainEditor.Width = Random.Range (200, 380);
		terrainWidth = terrainEditor.Width;
		GameManager.Instance.PanoramaWidth = terrainWidth;
		terrainEditor.Height = 20;
		terrainEditor.CreateTerrain ();

		terrainEditor.RndAmplitude = 4.2f;
		terrainEditor.RndHillsCount = 8;
		terrainEditor.RndHeight = 10f;
		terrainEditor.CapHeight = 0.75f;
		terrainEditor.CapOffset = 0.38f;
		terrainEditor.CreateCap = true;

		// On the normal path this holds the platform, so the terrain's shape starts from the
		// platform's last vertex; otherwise the shape is random throughout.
		if (_lastTerrain2D != null) {
			terrainEditor.RandomizeTerrain (_lastTerrain2D.GetComponent<TerrainEditor2D> ().GetLastVertexPoint ());
		} else {
			terrainEditor.RandomizeTerrain ();
		}
		terrainEditor.UpdateCollider ();

		// Stored so later calls reshape this object instead of instantiating a new one.
		BaseTerrain = terrainObject;
	}

	void CloneTerrain2D ()
	{
		// The old copies are destroyed first, so only one pair of copies exists after each call.
		if (CloneTerrain) {
			Destroy (CloneTerrain);
		}
		if (ClonePlatform) {
			Destroy (ClonePlatform);
		}

		// Requires both base pieces to exist, which the first CreateNewTerrain call guarantees;
		// the copies get identity rotation.
		ClonePlatform = (GameObject)Instantiate (BasePlatform, BasePlatform.transform.position + positionOffset, Quaternion.identity);
		CloneTerrain = (GameObject)Instantiate (BaseTerrain, BaseTerrain.transform.position + positionOffset, Quaternion.identity);
	}

	public void RestartLevel ()
	{
		// Reloads the scene at build index 0, which discards all generated pieces.
		Application.LoadLevel (0);
	}
}

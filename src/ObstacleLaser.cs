/*
 * Laser obstacle that, while active and switched on, casts a ray from StartPoint each frame, draws
 * a two-point line to whatever it hits or to its full range, and kills the character when the ray
 * strikes an object tagged Character. Optional flares and lights at the source and the end take
 * the beam color, and their brightness eases toward targets set by distance and angle to the main
 * camera. OnActivate turns the beam and its sound on, and OnDeactivate turns every visual and the
 * sound off.
 */
using UnityEngine;

public class ObstacleLaser : Obstacle {
	
	[Header("Laser")]
	public Transform StartPoint;
	public Vector3 laserDirection;
	public LayerMask LaserMask;
	public float EndFlareOffset; 
	public LensFlare SourceFlare;
	public LensFlare EndFlare;
	public bool LaserOn = true;
	public bool UseUVPan = true;
	public bool AddSourceLight = true;
	public bool AddEndLight = true;
	public Color LaserColor = new Color(1, 1, 1, 0.5f);
	public float StartWidth = 0.1f;
	public float EndWidth = 0.1f;
	public float LaserDist = 20;
	public float TexScrollX = -0.1f;
	public float TexScrollY = 0.1f;
	public Vector3 UVTexScale = new Vector2(4, 0.4f);
	private LineRenderer lineRenderer;
	private Vector3 EndPos;
	private RaycastHit hit;
	private GameObject SourceLight;
	private GameObject EndLight;
	private float ViewAngle;
	private Vector3 LaserDir;
	private int SectionDetail = 2;
	private Ray ray = new Ray(new Vector3(0, 0, 0), new Vector3(0, 1, 0));	
	private AudioSource audioSource;

	public override void Awake ()
	{
		base.Awake ();

		// The beam stays off until OnActivate.
		LaserOn = false;
		lineRenderer = GetComponent<LineRenderer>();
		if (lineRenderer.material == null)
		lineRenderer.GetComponent<Renderer>().material = new Material(Shader.Find("LaserAdditive"));
		lineRenderer.castShadows = false;
		lineRenderer.receiveShadows = false;
		// Two vertices: index 0 at StartPoint and index 1 at the end point set in Update.
		lineRenderer.SetVertexCount(SectionDetail);
		lineRenderer = GetComponent<LineRenderer>();
		// Adds a small light at the source only when none exists, so an existing light keeps its
		// settings.
		if (AddSourceLight == true)
		{
			if (StartPoint.gameObject.GetComponent<Light>() == null)
			{
				StartPoint.gameObject.AddComponent<Light>();
				StartPoint.GetComponent<Light>().intensity = 1.5f;
				StartPoint.GetComponent<Light>().range = 0.5f;
			}
		}
		if (AddEndLight == true)
		{
			// Unity object test: true when an end flare is assigned and not destroyed.
			if (EndFlare == true)
			{
				if (EndFlare.gameObject.GetComponent<Light>() == null)
				{
					EndFlare.gameObject.AddComponent<Light>();
					EndFlare.GetComponent<Light>().intensity = 1.5f;
					EndFlare.GetComponent<Light>().range = 0.5f;
				}
			}
			else
			{
				Debug.Log("To use End Light, please assign an End Flare");
			}
		}
		audioSource = GetComponent<AudioSource> ();
	}

	public override void OnActivate ()
	{
		base.OnActivate ();
		this.LaserOn = true;

		audioSource.volume = 1f;
		audioSource.Play ();
	}

	public override void OnDeactivate ()
	{
		base.OnDeactivate ();

		if(lineRenderer)lineRenderer.enabled = false;
		if(SourceFlare)SourceFlare.enabled = false;
		if(EndFlare)EndFlare.enabled = false;
		if(AddSourceLight == true)if(StartPoint.GetComponent<Light>() != null)StartPoint.GetComponent<Light>().enabled = false;
		if(AddEndLight == true)if(EndFlare && EndFlare.GetComponent<Light>() != null)EndFlare.GetComponent<Light>().enabled = false;

		if(audioSource != null)audioSource.Stop ();
		
		this.LaserOn = false;
	}

	public void OnBecameInvisible()
	{
	}



	// Update is called once per frame
	public override void Update ()
	{
		base.Update ();
		
		if(!this.active)return;

		// Picks an axis of StartPoint with x tested first, so (1,1,0) uses right, and any vector
		// without a component of exactly 1 falls back to forward.
		if (laserDirection.x == 1)
		{ LaserDir = StartPoint.right; }
		else if (laserDirection.y == 1)
		{ LaserDir = StartPoint.up; }
		else if (laserDirection.z == 1)
		{ LaserDir = StartPoint.forward; }
		else
		{ LaserDir = StartPoint.forward; }

	    // Once the laser is behind the character along z, its sound fades toward silence, and
	    // OnActivate restores full volume.
	    if(transform.position.z < gameLogic.character.transform.position.z){
	    	audioSource.volume = Mathf.Lerp(audioSource.volume, 0f, Time.deltaTime);
	    }

		float StartDist = Vector3.Distance(StartPoint.position, Camera.main.transform.position);
		// EndPos here still holds the previous frame's end point, because it is recomputed further
		// down.
		float EndDist = Vector3.Distance(EndPos, Camera.main.transform.position);
		ViewAngle = Vector3.Angle(LaserDir, Camera.main.transform.forward);
		if (LaserOn == true)
		{
			lineRenderer.enabled = true;
			lineRenderer.SetWidth(StartWidth, EndWidth);
			lineRenderer.GetComponent<Renderer>().material.color = LaserColor;
			if (SourceFlare)
			{
				SourceFlare.color = LaserColor;
				SourceFlare.transform.position = StartPoint.position;
				// An angle over 155 degrees means the beam points back toward the camera, so the
				// flare brightens very slowly toward 20; otherwise it fades toward 0.1 by 5
				// percent per frame.
				if (ViewAngle > 155 & StartDist < 20 & StartDist > 0)
				{
					SourceFlare.brightness = Mathf.Lerp(SourceFlare.brightness, 20, 0.001f);
				}
				else
				{
					SourceFlare.brightness = Mathf.Lerp(SourceFlare.brightness, 0.1f, 0.05f);
				}
			}
			if (EndFlare)
			{
				EndFlare.color = LaserColor;
				// The end flare fades out beyond 20 units from the camera and eases toward 5
				// within that distance.
				if (EndDist > 20)
				{
					EndFlare.brightness = Mathf.Lerp(EndFlare.brightness, 0, 0.1f);
				}
				else
				{
					EndFlare.brightness = Mathf.Lerp(EndFlare.brightness, 5, 0.1f);
				}
			}
			if (AddSourceLight == true)
			{
				StartPoint.GetComponent<Light>().color = LaserColor;
				StartPoint.GetComponent<Light>().enabled = true;
				if (SourceFlare)
				{
					SourceFlare.enabled = true;
				}
			}
			if (AddEndLight == true)
			{
				if (EndFlare)
				{
					EndFlare.GetComponent<Light>().enabled = true;
					EndFlare.GetComponent<Light>().color = LaserColor;
					EndFlare.enabled = true;
				}
			}
			ray = new Ray(StartPoint.position, LaserDir);			
			// Only layers in LaserMask stop the beam, up to LaserDist units away.
			if (Physics.Raycast(ray, out hit, LaserDist, LaserMask))
            {
            	// A hit on the character burns it and calls Die, and the beam still ends at the
            	// hit point.
            	if(hit.collider.gameObject.tag == "Character"){
					this.character.Burn();
					this.character.Die(false);
            	}

				EndPos = (hit.point);
				if (EndFlare)
				{
					EndFlare.enabled = true;
					if (AddEndLight == true)
					{
						if (EndFlare)
						{
							EndFlare.GetComponent<Light>().enabled = true;
						}
					}
					// A positive offset moves the end flare along the surface normal by
					// EndFlareOffset.
					if (EndFlareOffset > 0)
					{
						EndFlare.transform.position = hit.point + (hit.normal * EndFlareOffset);
					}
					else
					{
						EndFlare.transform.position = EndPos;
					}
				}
			}
			else
			{
				if (EndFlare)
				{
					EndFlare.enabled = false;
				}
				if (AddEndLight == true)
				{
					if (EndFlare)
					{
						EndFlare.GetComponent<Light>().enabled = false;
					}
				}
				// A miss draws the beam to full range and hides the end flare and its light.
				EndPos = ray.GetPoint(LaserDist);
			}
			float LaserDistance = Vector3.Distance(StartPoint.position, EndPos);
			lineRenderer.SetPosition (0, StartPoint.position);
			lineRenderer.SetPosition (1, EndPos);
			if (UseUVPan == true)
			{
				// The mask repeats once per UVTexScale.x units of beam, so an 8-unit beam with x
				// of 4 tiles it twice, and the offset scrolls with time.
				lineRenderer.GetComponent<Renderer>().material.SetTextureScale("_Mask", new Vector2(LaserDistance / UVTexScale.x, UVTexScale.y));
				lineRenderer.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(TexScrollX * Time.time, TexScrollY * Time.time));
			}
		}
		else
		{
			// With LaserOn false while active, the line, flares and lights are hidden and no
			// raycast runs, so the beam cannot kill.
			lineRenderer.enabled = false;
			if (SourceFlare)
			{
				SourceFlare.enabled = false;
			}
			if (EndFlare)
			{
				EndFlare.enabled = false;
			}
			if (AddSourceLight == true)
			{
				StartPoint.GetComponent<Light>().enabled = false;
			}
			if (AddEndLight == true)
			{
				if (EndFlare)
				{
					EndFlare.GetComponent<Light>().enabled = false;
				}
			}
		}
	}
}

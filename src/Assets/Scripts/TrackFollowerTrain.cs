/*
 * Moves each train part along waypoints found under a container, ordered by name. A slider steps
 * an acceleration level, which scales a shared speed through startCurve, and StartTrain sets the
 * travel direction.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class TrackFollowerTrain : MonoBehaviour {
    public Slider Thumbler;
    public GameObject wayPointContainer;
	public GameObject[] trainparts;
	public AnimationCurve startCurve;
	public Transform curpoint;
	public List<int> currentWaypoints;

    private List<Transform> waypoints = new List<Transform>();
    public int first = 1;
    public float speed;
	public float currentSpeed;
    public float turnSpeed = 80.0f;

    private float startTime;
	public int direction;

	public int acceleration;
	public float acc;

	public int i;
	public RaycastHit hit;

	private AudioSource audio;

	void Start()
	{
		audio = GetComponent<AudioSource>();

		for (int i = 0; i < trainparts.Length; i++)
            {
						currentWaypoints.Add(0);
					}
		waypoints = GetWaypoints();
	}



	void FixedUpdate () {

		if (currentSpeed > 1.0f) {
			audio.enabled = true;
		} else {
			audio.enabled = false;
		}

		// The slider changes acceleration by one for every physics step in which it is held off
		// zero. Only levels -3 to 3 set acc; past that range acc keeps its last value.
		if(Thumbler.value>0.0){
			acceleration++;
		}
		if(Thumbler.value<0.0){
			acceleration--;
		}
		if(acceleration == -1) {
			acc =-0.001f;
		}
		if(acceleration == -2) {
			acc =-0.005f;
		}
		if(acceleration == -3) {
			acc =-0.008f;
		}
		if(acceleration == 0) {
			acc = 0.0f;
		}
		if(acceleration == 1) {
			acc = 0.001f;
		}
		if(acceleration == 2) {
			acc = 0.005f;
		}
		if(acceleration == 3) {
			acc = 0.008f;
		}

		// An index of -1 on the first part means it ran off the start while reversing, so the
		// train stops with direction 0.
		if(currentWaypoints[0]<0){
				direction = 0;
		}
		else{
			for (int i = 0; i < trainparts.Length; i++) {
				currentWaypoints[i] = MoveTransformTowardsWaypoint(trainparts[i].transform, currentWaypoints[i]);
				curpoint = waypoints[currentWaypoints[i]];

			}
		}
	}

	public void StartTrain() {

			// Below index 10 the train heads forward. At 10 or more a stopped train reverses, and
			// every index is nudged one step in the new direction.
			if (currentWaypoints[0]<10){
				direction = 1;
				for (int i = 0; i < currentWaypoints.Count; i++) {
						currentWaypoints[i]++;
						}
			}
			else if(direction == 0)
			{
				direction = -1;
				for (int i = 0; i < currentWaypoints.Count; i++) {
				currentWaypoints[i]--;
						}
			}


		 // startTime is placed 2 s ahead, so startCurve is read at negative times at first. For
		 // example, 12 s after this call it is read at (12 - 2) / 10 = 1.
		 startTime = Time.time+2f;
	}

    private List<Transform> GetWaypoints() {
        Transform[] wayPointArray = wayPointContainer.GetComponentsInChildren<Transform>();
        foreach (Transform point in wayPointArray) {
            if (point != wayPointContainer.transform) {
                waypoints.Add(point);
                // Each waypoint is shifted 0.375 along its own x axis once, at startup.
                point.Translate(new Vector3(0.375f,0,0), Space.Self);
            }
        }
        waypoints = (from point in waypoints orderby point.name select point).ToList();
        return waypoints;
    }

    private int MoveTransformTowardsWaypoint(Transform part, int currentWaypoint) {

			Vector3 target = waypoints[currentWaypoint].position;

			// currentSpeed is shared, so it changes once per train part in every physics step. It
			// never drops below 0.001.
			currentSpeed += startCurve.Evaluate((Time.time-startTime) / 10) * acc;
			if(currentSpeed<=0.0){

				currentSpeed = 0.001f;

			}

		  float delta =  currentSpeed*Time.smoothDeltaTime;

			Vector3 newpos = Vector3.MoveTowards(part.position, target, delta);

      float moved = Vector3.Distance(part.position, newpos);


				// When less distance was covered than allowed, the part reached its target, so the
				// index moves one step in the current direction.
				if((delta-moved)>0.001){
				currentWaypoint += direction;
				if(currentWaypoint>=0 && currentWaypoint<waypoints.Count)
				newpos = Vector3.MoveTowards(part.position, target, delta*Time.deltaTime);

			else return System.Math.Min(currentWaypoint, waypoints.Count-1);

      }
			part.position = newpos;


			Quaternion rotation = Quaternion.identity;
			if (target-newpos!=Vector3.zero){

  	  	rotation = Quaternion.LookRotation(target-newpos);

      }

			Vector3 moveDirection = (target-newpos).normalized;

			float angle = Vector3.Angle(waypoints[currentWaypoint].transform.forward,moveDirection);

			// Turning happens only when the heading differs from the waypoint's forward axis and
			// speed exceeds 0.01. The slerp factor grows with speed.
			if(angle>0.001f)
			{
				if(currentSpeed>0.01f)
	      part.rotation = Quaternion.Slerp(part.rotation, rotation, currentSpeed*Time.deltaTime);
			}
			return currentWaypoint;
    }
}

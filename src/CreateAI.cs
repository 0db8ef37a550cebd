/*
 * Keeps pools of inactive pedestrian and traffic-vehicle copies and activates them around the
 * player on fixed timers. Start fills each pool by drawing prefabs at random without repeats. It
 * refills the draw list only when it runs dry, so copies spread evenly over the prefabs. Start
 * then launches two endless coroutines. A human is placed on a sampled walkable NavMesh point, and
 * a vehicle on a node collider inside a distance ring, which is then set moving along that node's
 * path. Either placement is skipped when a human, vehicle or player collider lies within 25 units,
 * and Update keeps this object on the player so the searches center there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreateAI : MonoBehaviour
{
    public bool createHumans;
    public bool createVehicles;
    public int maxHumans;
    public int maxVehicles;
    public float humanInstantiateTime = 2f;
    public float vehicleInstantiateTime = 4f;
    /// <summary>
    /// -1 sets every bit, so by default node colliders on every layer are candidates.
    /// </summary>
    public LayerMask nodeMask = -1;
    public float maxDistanceHuman = 100f;
    /// <summary>
    /// Vehicle nodes must lie strictly between minDistanceVehicle and maxDistanceVehicle from this
    /// object, so cars do not appear right next to the player.
    /// </summary>
    public float maxDistanceVehicle = 200f;
    public float minDistanceVehicle = 100f;
    public GameObject[] humanPrefabs;
    public GameObject[] vehiclePrefabs;

    /// <summary>
    /// Draw list for the current round: prefabs not yet instantiated since the last refill.
    /// </summary>
    [HideInInspector]
    public List<GameObject> tempHumanList = new List<GameObject>();
    /// <summary>
    /// Inactive instances waiting to be placed; an entry is removed from this list when it is
    /// activated.
    /// </summary>
    [HideInInspector]
    public List<GameObject> availableHumanList = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> tempVehicleList = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> availableVehicleList = new List<GameObject>();

    /// <summary>
    /// Number of instances created in Start, compared against maxHumans and maxVehicles.
    /// </summary>
    int currentHumans, currentVehicles;
    Transform myTransform, player;
    /// <summary>
    /// Assigned in Start, so it is null for anything that reads it earlier.
    /// </summary>
    public static CreateAI Instance;

    string humanTag = "Human";
    string playerFpsTag = "PlayerFPS";
    string playerTag = "Player";
    string vehicleColliderTag = "VehicleCollider";
    /// <summary>
    /// Prefix removed from a node's name to leave its numeric waypoint index.
    /// </summary>
    string waypointStr = "Waypoint ";
    string emptyStr = string.Empty;
    string walkableStr = "Walkable";

    void Start()
    {
        Instance = this;

        myTransform = transform;

        FillTempHumanList();
        FillTempVehicleList();

        // The body runs before the count is checked, so one copy is made even when the maximum is
        // zero or less. The loop ends early only when there are no prefabs. Example: with 3
        // prefabs and maxHumans 7, it draws 3 distinct, refills, draws 3 distinct, refills, and
        // draws 1.
        do
        {
            if (tempHumanList.Count == 0)
            {
                if (!FillTempHumanList()) break;
            }

            GameObject temp = tempHumanList[Random.Range(0, tempHumanList.Count)];
            // Removing the drawn prefab stops it repeating until every prefab has been used once.
            tempHumanList.Remove(temp);

            currentHumans++;

            // Copies are made at the origin and disabled at once; the spawn routines position them
            // later.
            GameObject npcHome = Instantiate(temp, Vector3.zero, Quaternion.identity);
            npcHome.SetActive(false);
            availableHumanList.Add(npcHome);
        }
        while (currentHumans < maxHumans);

        do
        {
            if (tempVehicleList.Count == 0)
            {
                if (!FillTempVehicleList()) break;
            }

            GameObject temp = tempVehicleList[Random.Range(0, tempVehicleList.Count)];
            tempVehicleList.Remove(temp);

            currentVehicles++;

            GameObject car = Instantiate(temp, Vector3.zero, Quaternion.identity);
            car.SetActive(false);
            availableVehicleList.Add(car);
        }
        while (currentVehicles < maxVehicles);

        // Takes the root of the player's raycast object, so the whole player hierarchy is
        // followed. GameController2 must already have set Instance in its Awake.
        player = GameController2.Instance.playerRaycast.transform.root;
        StartCoroutine(SpawnHuman());
        StartCoroutine(SpawnVehicle());
    }

    IEnumerator SpawnHuman()
    {
        while (true)
        {
            // The wait comes first, so the first human appears only after one full interval. The
            // flags are read on every tick, so clearing createHumans pauses spawning without
            // stopping the coroutine.
            yield return new WaitForSeconds(humanInstantiateTime);

            if (createHumans && humanPrefabs.Length > 0)
            {
                CreateAIHuman();
            }
        }
    }

    IEnumerator SpawnVehicle()
    {
        while (true)
        {
            yield return new WaitForSeconds(vehicleInstantiateTime);

            if (createVehicles && vehiclePrefabs.Length > 0)
            {
                CreateAIVehicle();
            }
        }
    }

    void Update()
    {
        myTransform.position = player.position;
    }

    /// <summary>
    /// Appends every prefab, and returns false only when the list is still empty, which means the
    /// prefab array is empty.
    /// </summary>
    bool FillTempHumanList()
    {
        foreach (GameObject go in humanPrefabs)
        {
            tempHumanList.Add(go);
        }

        if (tempHumanList.Count == 0) return false;
        return true;
    }

    bool FillTempVehicleList()
    {
        foreach (GameObject go in vehiclePrefabs)
        {
            tempVehicleList.Add(go);
        }

        if (tempVehicleList.Count == 0) return false;
        return true;
    }

    void CreateAIHuman()
    {
        if (availableHumanList.Count == 0 && currentHumans == maxHumans)
            return;

        // A random point inside a sphere of radius maxDistanceHuman around the player. Example:
        // radius 100 and a unit sample of (0.5, 0.1, -0.3) give an offset of (50, 10, -30).
        Vector3 rnd = Random.insideUnitSphere * maxDistanceHuman;
        rnd += myTransform.position;

        UnityEngine.AI.NavMeshHit hit = new UnityEngine.AI.NavMeshHit();
        int index = UnityEngine.AI.NavMesh.GetAreaFromName(walkableStr);
        // Builds a one-bit area mask, so sampling only matches the area named Walkable. For
        // example, area index 3 gives mask 8.
        int walkableMask = 1 << index;

        if (UnityEngine.AI.NavMesh.SamplePosition(rnd, out hit, maxDistanceHuman, walkableMask))
        {
            Collider[] hitColliders = Physics.OverlapSphere(hit.position, 25f);

            for (int i = 0; i < hitColliders.Length; i++)
            {
                if (hitColliders[i].CompareTag(humanTag) || hitColliders[i].CompareTag(vehicleColliderTag) || hitColliders[i].CompareTag(playerTag) || hitColliders[i].CompareTag(playerFpsTag))
                {
                    return;
                }
            }

            // If the pool is empty, a valid point is found but nothing is placed.
            if (availableHumanList.Count > 0)
            {
                GameObject temp = availableHumanList[Random.Range(0, availableHumanList.Count)];
                availableHumanList.Remove(temp);
                temp.transform.position = hit.position;
                temp.transform.rotation = Quaternion.identity;
                temp.SetActive(true);
            }
        }
    }

    void CreateAIVehicle()
    {
        if (availableVehicleList.Count == 0 && currentVehicles == maxVehicles)
            return;

        Collider[] nodes = Physics.OverlapSphere(myTransform.position, maxDistanceVehicle, nodeMask);
        List<Collider> colliders = new List<Collider>();

        foreach (Collider collider in nodes)
        {
            // Squared distances avoid a square root. Example: min 100 and max 200 give bounds of
            // 10000 and 40000, so a node at 150 (22500) passes and one at 80 (6400) is dropped.
            float sqrDistance = (myTransform.position - collider.transform.position).sqrMagnitude;
            // OverlapSphere returns colliders that touch the sphere, so this filter on transform
            // position is what enforces the ring.
            if (sqrDistance < (maxDistanceVehicle * maxDistanceVehicle) && sqrDistance > (minDistanceVehicle * minDistanceVehicle)) colliders.Add(collider);
        }

        if (colliders.Count > 0)
        {
            Collider col = colliders[Random.Range(0, colliders.Count)];
            EnableVehicle(col.transform);
        }
    }

    void EnableVehicle(Transform currentNode)
    {
        Collider[] detectedColliders = Physics.OverlapSphere(currentNode.position, 25f);

        for (int i = 0; i < detectedColliders.Length; i++)
        {
            if (detectedColliders[i].CompareTag(humanTag) || detectedColliders[i].CompareTag(vehicleColliderTag) || detectedColliders[i].CompareTag(playerTag) || detectedColliders[i].CompareTag(playerFpsTag))
            {
                return;
            }
        }

        if (availableVehicleList.Count > 0)
        {
            GameObject temp = availableVehicleList[Random.Range(0, availableVehicleList.Count)];
            availableVehicleList.Remove(temp);
            temp.transform.position = currentNode.position;
            temp.transform.rotation = Quaternion.identity;
            temp.SetActive(true);

            ActivateCar(temp, currentNode);
        }
    }

    /// <summary>
    /// If the car has no splineMove in its children, it stays active at the node but does not move.
    /// </summary>
    void ActivateCar(GameObject car, Transform node)
    {
        SWS.splineMove split = car.GetComponentInChildren<SWS.splineMove>();
        if (split)
        {
            split.enabled = true;
            split.pathContainer = node.GetComponentInParent<SWS.PathManager>();

            int start;
            // A node named with the prefix and a number, such as "Waypoint 3", parses to 3 and the
            // car starts at waypoint 4. With 5 waypoints, "Waypoint 4" becomes 5 and wraps to 0. A
            // name that does not parse starts at 0.
            bool canParse = int.TryParse(node.name.Replace(waypointStr, emptyStr), out start);

            if (canParse)
            {
                start++;
                if (start == split.pathContainer.GetWaypointCount())
                {
                    start = 0;
                }
                split.startPoint = start;
            }
            else
            {
                split.startPoint = 0;
            }

            split.StartMove();
        }
    }
}

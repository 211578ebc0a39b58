/*
 * Runs an endless runner: each frame the object and its camera move forward along z, while the
 * object switches between lanes at x = -1, 0 and 1 and jumps. Start lays out seven fixed road
 * segments and 18 random ones, and Update calls MoveObj, which adds more segments ahead and
 * destroys old ones behind as the object advances. Lane state (left/center/right plus isOnLine) is
 * shared by the keyboard handling in MoveObj and the UI button methods. Touching a "box" adds to
 * the score, and touching anything else ends the run with a delayed finish menu and ad; the best
 * box score is kept in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour
{
    /// <summary>
    /// Road prefabs. Start uses indices 0 and 1, so at least two are needed; index 0 is also the
    /// piece placed after a gap. Codes "Road3", "Road4" and "Road5" carry placement rules in
    /// createRoads.
    /// </summary>
    public Road[] grounds;
    /// <summary>
    /// Only waves[0] is ever instantiated, at y = -4 and spaced 374 units apart along z.
    /// </summary>
    public GameObject[] waves;
    public GameObject camera;

    /// <summary>
    /// Lane flags; one of them is expected to be true at a time, and Start sets center.
    /// </summary>
    bool left, center, right;
    private Vector3 initialEulerAngles;
    private Vector3 initialCamEulerAngles;
    /// <summary>
    /// True once the object has settled in a lane. Left/right requests are ignored while it is
    /// false, so a lane change can't be chained mid-slide.
    /// </summary>
    private bool isOnLine;
    /// <summary>
    /// Segments in z order: the front is the oldest, behind the object, and the back is the
    /// furthest ahead.
    /// </summary>
    private Queue<Road> roads;
    /// <summary>
    /// Z at which the next segment starts. It begins at 0 and grows by each segment's Size, plus
    /// any gap.
    /// </summary>
    private float nextZ;
    /// <summary>
    /// Holds two wave objects; the last one is the furthest along z.
    /// </summary>
    private Queue<GameObject> localWaves;
    public GameObject helikopter;
    public GameObject boomForPlayer;
    public GameObject boomForBox;
    public GameObject fireworks;
    public Text boxTotalNumber;
    public Text distance;
    private int boxCount;
    private int distanceCount;
    public Canvas pauseMenu;
    public Canvas finishMenu;
    private GoogleAdInterstitial googleAdInterstitial;
    public GameObject gameMusicSound;
    public GameObject clickSound;
    public GameObject explosionSound;
    public GameObject boxSound;
    public GameObject gameOverSound;
    private int bestBoxScore;
    public float moveSpeed;
    private float relativeForceX = 350f;
    private float upDownForce = 120f;
    /// <summary>
    /// Set by a jump and cleared only by the landing clamp at y &lt; 0.529; lane changes are
    /// refused while it is set.
    /// </summary>
    private bool isUp;
    /// <summary>
    /// Side of the last lane change. Reaching the center lane is detected from the opposite side
    /// depending on this value.
    /// </summary>
    private string direction = string.Empty;
    private float playerZ;
    /// <summary>
    /// Makes sure the wave swap in MoveObj runs once per crossing of the furthest wave.
    /// </summary>
    private bool isAdded;
    private float oldY;
    /// <summary>
    /// Distance value at which speed was last raised, so the raise isn't repeated on every frame
    /// that reads the same distance.
    /// </summary>
    private int prevdistanceCount;
    public Text pauseMenuBoxScore;
    public Text pauseMenuBestBoxScore;
    public Text finishMenuBoxScore;
    public Text finishMenuBestBoxScore;

    void Start()
    {
        // Resets the time scale, because PauseButtonPressed sets it to 0 and the scene-loading
        // buttons don't restore it.
        Time.timeScale = 1f;
        gameMusicSound.GetComponent<AudioSource>().Play();
        bestBoxScore = 0;
        // GetInt returns 0 for a missing key, which matches the default set just above.
        bestBoxScore = PlayerPrefs.GetInt("BestBoxScore");
        initialEulerAngles = transform.eulerAngles;
        initialCamEulerAngles = camera.transform.eulerAngles;
        isOnLine = true;
        center = true;
        googleAdInterstitial = this.gameObject.GetComponent<GoogleAdInterstitial>();
        oldY = transform.position.y;

        Road road = null;
        roads = new Queue<Road>();
        localWaves = new Queue<GameObject>();

        // The seven fixed segments (prefabs 0,1,1,0,0,0,0) are placed end to end from z = 0, each
        // one advancing nextZ by its Size; with Size 10 they would end at nextZ = 70.
        road = Instantiate(grounds[0]);
        road.gameObject.SetActive(true);
        road.transform.position = new Vector3(0, 0, nextZ);
        nextZ += road.Size;
        roads.Enqueue(road);

        road = Instantiate(grounds[1]);
        road.gameObject.SetActive(true);
        road.transform.position = new Vector3(0, 0, nextZ);
        nextZ += road.Size;
        roads.Enqueue(road);

        road = Instantiate(grounds[1]);
        road.gameObject.SetActive(true);
        road.transform.position = new Vector3(0, 0, nextZ);
        nextZ += road.Size;
        roads.Enqueue(road);

        road = Instantiate(grounds[0]);
        road.gameObject.SetActive(true);
        road.transform.position = new Vector3(0, 0, nextZ);
        nextZ += road.Size;
        roads.Enqueue(road);

        road = Instantiate(grounds[0]);
        road.gameObject.SetActive(true);
        road.transform.position = new Vector3(0, 0, nextZ);
        nextZ += road.Size;
        roads.Enqueue(road);

        road = Instantiate(grounds[0]);
        road.gameObject.SetActive(true);
        road.transform.position = new Vector3(0, 0, nextZ);
        nextZ += road.Size;
        roads.Enqueue(road);

        road = Instantiate(grounds[0]);
        road.gameObject.SetActive(true);
        road.transform.position = new Vector3(0, 0, nextZ);
        nextZ += road.Size;
        roads.Enqueue(road);
        
        // Appends 18 random segments after the fixed ones, continuing from nextZ, for 25 in all.
        createRoads(18, nextZ);

        // Two waves at z = 0 and 374; MoveObj then moves them forward one at a time.
        GameObject wave = Instantiate(waves[0]);
        wave.transform.position = new Vector3(0, -4, 0);
        localWaves.Enqueue(wave);

        GameObject wave2 = Instantiate(waves[0]);
        wave2.transform.position = new Vector3(0, -4, 374);
        localWaves.Enqueue(wave2);
    }
    /// <summary>
    /// Appends count segments. Road3, Road4 and Road5 may not follow a different one of these three
    /// (repeating the same one is allowed). A rejected pick is destroyed and redrawn without
    /// counting, so the loop ends only after count pieces are accepted.
    /// </summary>
    private void createRoads(int count, float positionZ)
    {
        Road road = null;
        string lastRoadCode = null;
        int i = 0;
        if (roads.Count > 0)
        {
            // Takes the code of the queue's tail so the first new piece is checked against the
            // existing road. ToArray copies the queue to do this.
            lastRoadCode = roads.ToArray()[roads.Count - 1].Code;
        }
        while (i < count)
        {
            int roadNumber = Random.Range(0, grounds.Length);
            road = Instantiate(grounds[roadNumber]);
            road.gameObject.SetActive(true);
            road.transform.position = new Vector3(0, 0, nextZ);
            // With an empty queue there is no previous code, so the first pick is unconstrained.
            if (!string.IsNullOrEmpty(lastRoadCode))
            {
                if (road.Code == "Road3")
                {
                    if (lastRoadCode.Equals("Road4") || lastRoadCode.Equals("Road5"))
                    {
                        Destroy(road.gameObject);
                        continue;
                    }
                }
                if (road.Code.Equals("Road4"))
                {
                    if (lastRoadCode == "Road3" || lastRoadCode == "Road5")
                    {
                        Destroy(road.gameObject);
                        continue;
                    }
                }

                if (road.Code.Equals("Road5"))
                {
                    if (lastRoadCode == "Road3" || lastRoadCode == "Road4")
                    {
                        Destroy(road.gameObject);
                        continue;
                    }
                }
            }
            // rndN is 0..99, so this branch runs 10% of the time. The picked piece is discarded,
            // but its code still becomes lastRoadCode, so the next pick is checked against the
            // discarded piece. A grounds[0] piece is placed after a gap of its own Size plus 10.
            // Example: nextZ 100, Size 10 gives a piece at 120, and nextZ becomes 130.
            int rndN = Random.Range(0, 100);
            float difference = 0f;
            if (rndN < 10)
            {
                Destroy(road.gameObject);
                difference = 10f;
                lastRoadCode = road.Code;

                road = Instantiate(grounds[0]);
                road.gameObject.SetActive(true);
                nextZ += road.Size + difference;
                road.transform.position = new Vector3(0, 0, nextZ);
                nextZ += road.Size;
                // Range(0,10) yields 0..9, so values 5..9 give a 50% chance. With the example
                // above, the helikopter lands at 130 + 10 - 10 = 130, the start of the following
                // segment.
                int rndHelikopter = Random.Range(0, 10);
                if (rndHelikopter > 4)
                {
                    GameObject h = Instantiate(helikopter);
                    h.transform.position = new Vector3(0, 0.73f, nextZ + road.Size - 10);
                    h.SetActive(true);
                }
            }
            else
            {
                lastRoadCode = road.Code;
                // Repeats the placement from above, so the accepted piece sits at the current
                // nextZ.
                road.transform.position = new Vector3(0, 0, nextZ);
                nextZ += road.Size;
            }
            roads.Enqueue(road);
            i++;
        }

    }
    /// <summary>
    /// Returns the queue index of the segment whose [z, z + Size) range holds the object's z. It
    /// returns 0 when none matches, for example over a gap.
    /// </summary>
    private int getCurrentRoad()
    {
        for (int i = 0; i < roads.Count; i++)
        {
            if (roads.ToArray()[i] != null)
                if (transform.position.z >= roads.ToArray()[i].transform.position.z)
                    if (transform.position.z < (roads.ToArray()[i].transform.position.z + roads.ToArray()[i].Size))
                        return i;
        }
        return 0;
    }
    void MoveObj()
    {
        // The cast applies before the division, so z = 523.7 gives 523 / 10 = 52.
        distanceCount = (int)transform.position.z / 10;
        distance.text ="Distance : "+ distanceCount.ToString();
        // Speed rises by 1 each time distance reaches a new multiple of 50 (every 500 units of z).
        // Comparing with prevdistanceCount keeps it from rising on every frame at that distance,
        // and at distance 0 both values are 0, so there is no rise at the start.
        if (distanceCount != prevdistanceCount && distanceCount % 50 == 0 )
        {
            moveSpeed++;
            prevdistanceCount = distanceCount;
        }
        // A 50% chance per frame while the integer part of z is a multiple of 50, so fireworks may
        // spawn on several frames in a row.
        int rndn = Random.Range(0, 2);
       if(rndn == 0)
        {
            if ((int)transform.position.z % 50 == 0)
            {
                GameObject g = Instantiate(fireworks);
                g.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 15);
                g.SetActive(true);
                g.GetComponent<ParticleSystem>().Play();
            }
        }
        // On passing the furthest wave, the oldest wave is destroyed and a new one is placed 374
        // beyond the remaining one. Example: waves at 0 and 374; passing 374 removes 0 and adds
        // 748, and isAdded clears on the next frame once the object is behind 748.
        if (transform.position.z > localWaves.ToArray()[localWaves.Count - 1].transform.position.z)
        {
            if (!isAdded)
            {
               Destroy(localWaves.Dequeue().gameObject);

                GameObject wave = Instantiate(waves[0]);
                wave.transform.position = new Vector3(0, -4, localWaves.ToArray()[localWaves.Count - 1].transform.position.z + 374);
                localWaves.Enqueue(wave);
                isAdded = true;
            }
            
        }
        else
        {
            isAdded = false;
        }

        // When the object reaches index 11, 12 segments are appended and the front 10 removed.
        // Example: 25 segments become 37, then 27, and the object moves to index 1, so this
        // doesn't retrigger in the same segment.
        int currentRoad = getCurrentRoad();
        if ((currentRoad + 1) % 12 == 0)
        {

            createRoads(12, nextZ);
            for (int i = 0; i < 10; i++)
            {
                Destroy(roads.Dequeue().gameObject);
            }
        }
        // Object and camera move by the same amount, keeping their offset; the identity rotation
        // leaves the step along +z.
        float _speed = Time.smoothDeltaTime * moveSpeed;
        transform.position += Quaternion.Euler(0, 0, 0) * Vector3.forward * _speed;
        camera.transform.position += Quaternion.Euler(0, 0, 0) * Vector3.forward * _speed;

        // Moves right to center or center to left; nothing happens from left. Velocities are
        // cleared first so the new push doesn't add to leftover motion. An early return leaves
        // MoveObj for this frame, skipping the clamps below.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (!isOnLine) return;
            if (isUp) return;
            if (right || center)
            {
                if (right) { center = true; right = false; }
                else if (center) { left = true; center = false; }
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().AddForce(-relativeForceX, 0, 0);
                transform.eulerAngles = new Vector3(0, 0, 25.21f);
                direction = "left";
                camera.transform.GetComponent<Rigidbody>().AddRelativeForce(-relativeForceX, 0, 0);
                isOnLine = false;
            }
        }

        // Mirror of the left case: moves left to center or center to right.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (!isOnLine) return;
            if (isUp) return;
            if (left || center)
            {

                if (left) { center = true; left = false; }
                else if (center) { right = true; center = false; }
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().AddForce(relativeForceX, 0, 0);
                transform.eulerAngles = new Vector3(0, 0, -25.21f);
                direction = "right";
                camera.transform.GetComponent<Rigidbody>().AddRelativeForce(relativeForceX, 0, 0);
                isOnLine = false;
            }
        }
        // Starts a jump with an upward force. A second jump is refused until landing clears isUp.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (isUp) return;
            playerZ = transform.position.z;
            isUp = true;
            transform.GetComponent<Rigidbody>().AddForce(0, upDownForce, 0);
        }

        // Above y 2.5, all motion is cleared and a downward force applied; this repeats on every
        // frame spent above that height.
        if (transform.position.y > 2.5f)
        {
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().AddForce(0, -upDownForce, 0);

        }
        // Landing clamp: pins y to 0.529, restores the starting rotation and clears isUp. It also
        // clears both rigidbodies' velocities.
        if (transform.position.y < 0.529f)
        {
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            transform.position = new Vector3(transform.position.x, 0.529f, transform.position.z);
            transform.eulerAngles = initialEulerAngles;
            isUp = false;
            camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        }
        // Arrival at the left lane: once x passes -1, the object and camera snap to -1, rotations
        // reset and lane changes are allowed again.
        if (left)
        {
            if (transform.position.x < -1)
            {
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                transform.position = new Vector3(-1, transform.position.y, transform.position.z);
                transform.eulerAngles = initialEulerAngles;
                camera.transform.position = new Vector3(-1, camera.transform.position.y, camera.transform.position.z);
                camera.transform.eulerAngles = initialCamEulerAngles;
                isOnLine = true;
            }
        }
        if (right)
        {
            if (transform.position.x > 1)
            {
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                transform.position = new Vector3(1, transform.position.y, transform.position.z);
                transform.eulerAngles = initialEulerAngles;
                camera.transform.position = new Vector3(1, camera.transform.position.y, camera.transform.position.z);
                camera.transform.eulerAngles = initialCamEulerAngles;
                isOnLine = true;
            }
        }
        // The center lane is approached from either side. Coming from the right (direction
        // "left"), arrival is x < 0; coming from the left, it is x > 0.
        if (center)
        {
            if (direction.Equals("left"))
            {
                if (transform.position.x < 0)
                {
                    transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                    camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                    transform.position = new Vector3(0, transform.position.y, transform.position.z);
                    transform.eulerAngles = initialEulerAngles;
                    camera.transform.position = new Vector3(0, camera.transform.position.y, camera.transform.position.z);
                    camera.transform.eulerAngles = initialCamEulerAngles;
                    isOnLine = true;
                }
            }
            if (direction.Equals("right"))
            {
                if (transform.position.x > 0)
                {
                    transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                    camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                    transform.position = new Vector3(0, transform.position.y, transform.position.z);
                    transform.eulerAngles = initialEulerAngles;
                    camera.transform.position = new Vector3(0, camera.transform.position.y, camera.transform.position.z);
                    camera.transform.eulerAngles = initialCamEulerAngles;
                    isOnLine = true;
                }
            }
        }

    }

    void Update()
    {
        MoveObj();
        oldY = transform.position.y;
    }

    /// <summary>
    /// Touching a "box" hides it and plays the single reused box effect at its position. Touching
    /// anything else ends the run: the mesh is hidden, speed is set to 0 and the finish menu is
    /// started by its method name one second later.
    /// </summary>
    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag.Equals("box"))
        {
            collider.gameObject.SetActive(false);

            boomForBox.transform.position = new Vector3(collider.gameObject.transform.position.x, collider.gameObject.transform.position.y, collider.gameObject.transform.position.z);
            boomForBox.SetActive(true);
            boomForBox.GetComponent<ParticleSystem>().Play();
            boxCount++;
            boxTotalNumber.text = boxCount.ToString();
            boxSound.GetComponent<AudioSource>().Play();
        }
        else
        {
            boomForPlayer.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            boomForPlayer.SetActive(true);
            boomForPlayer.GetComponent<ParticleSystem>().Play();
            GetComponent<MeshRenderer>().enabled = false;
            moveSpeed = 0;
            camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            gameMusicSound.GetComponent<AudioSource>().Stop();
            explosionSound.GetComponent<AudioSource>().Play();
            StartCoroutine("showFinishMenu", 1f);
        }
       
    }
    public IEnumerator showAdInterstitial(float time)
    {
        yield return new WaitForSeconds(time);
        googleAdInterstitial.ShowAd();
    }

    /// <summary>
    /// WaitForSeconds uses scaled time. This saves a new best box score, fills the finish menu and
    /// shows the ad 1.4 s later, 2.4 s after the crash.
    /// </summary>
    public IEnumerator showFinishMenu(float time)
    {
        yield return new WaitForSeconds(time);
        finishMenu.gameObject.SetActive(true);
        googleAdInterstitial.isGameOver = true;
        this.gameOverSound.GetComponent<AudioSource>().Play();
        if (boxCount > bestBoxScore)
        {
            PlayerPrefs.SetInt("BestBoxScore", boxCount);
            bestBoxScore = boxCount;
        }
        finishMenuBoxScore.text = boxCount.ToString();
        finishMenuBestBoxScore.text = bestBoxScore.ToString();
        StartCoroutine(showAdInterstitial(1.4f));
    }
    /// <summary>
    /// Same lane logic as the left arrow key in MoveObj, except the click sound plays even when the
    /// request is refused.
    /// </summary>
    public void LeftButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();
        if (!isOnLine) return;
        if (isUp) return;
        if (right || center)
        {
            if (right) { center = true; right = false; }
            else if (center) { left = true; center = false; }
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().AddForce(-relativeForceX, 0, 0);
            transform.eulerAngles = new Vector3(0, 0, 25.21f);
            direction = "left";
            camera.transform.GetComponent<Rigidbody>().AddRelativeForce(-relativeForceX, 0, 0);
            isOnLine = false;
        }
    }
    public void RightButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();
        if (!isOnLine) return;
        if (isUp) return;
        if (left || center)
        {

            if (left) { center = true; left = false; }
            else if (center) { right = true; center = false; }
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            camera.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
            camera.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            transform.GetComponent<Rigidbody>().AddForce(relativeForceX, 0, 0);
            transform.eulerAngles = new Vector3(0, 0, -25.21f);
            direction = "right";
            camera.transform.GetComponent<Rigidbody>().AddRelativeForce(relativeForceX, 0, 0);
            isOnLine = false;
        }
    }
    /// <summary>
    /// Button version of the jump; unlike the key path, it does not record playerZ.
    /// </summary>
    public void UpButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();
        if (isUp) return;
        isUp = true;
        transform.GetComponent<Rigidbody>().AddForce(0, upDownForce, 0);
    }
    /// <summary>
    /// A time scale of 0 freezes physics and scaled-time waits. The best score is saved here too,
    /// so it is kept if the player leaves from the pause menu.
    /// </summary>
    public void PauseButtonPressed()
    {
        this.gameMusicSound.GetComponent<AudioSource>().Stop();
        clickSound.GetComponent<AudioSource>().Play();
        Time.timeScale = 0f;
        if (boxCount > bestBoxScore)
        {
            PlayerPrefs.SetInt("BestBoxScore", boxCount);
            bestBoxScore = boxCount;
        }
        pauseMenuBoxScore.text = boxCount.ToString();
        pauseMenuBestBoxScore.text = bestBoxScore.ToString();
        pauseMenu.gameObject.SetActive(true);
    }
    /// <summary>
    /// Undoes the pause: restarts the music and sets the time scale back to 1.
    /// </summary>
    public void ContinueButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();
        this.gameMusicSound.GetComponent<AudioSource>().Play();
        googleAdInterstitial.isGameOver = false;
        Time.timeScale = 1f;
        pauseMenu.gameObject.SetActive(false);
    }
    /// <summary>
    /// Loads the named scene without resetting the time scale; Start sets it back to 1 when this
    /// script starts in the loaded scene.
    /// </summary>
    public void StartMenuButtonPressed(string sceneName) 
    {
        clickSound.GetComponent<AudioSource>().Play();
        googleAdInterstitial.isGameOver = false;
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Same body as StartMenuButtonPressed; the two differ only in the scene name the button
    /// passes.
    /// </summary>
    public void RestartButtonPressed(string sceneName)
    {
        clickSound.GetComponent<AudioSource>().Play();
        googleAdInterstitial.isGameOver = false;
        SceneManager.LoadScene(sceneName);
    }
}

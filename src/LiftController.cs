/*
 * Drives an elevator with one cabin and a pair of outer doors on each floor. Floors are numbered
 * from 1, so floor f uses floorHeights[f - 1], leftDoors[f - 1] and rightDoors[f - 1]; floorStart
 * holds the cabin's current floor and starts at 0. Each button method starts a coroutine that
 * closes doors, snaps the cabin to the new height, waits for the move sound, opens the doors again
 * and schedules an automatic close. moved blocks new requests while such a coroutine runs, and
 * closed tracks whether the doors are shut.
 */
using UnityEngine;
using System.Collections;

public class LiftController : MonoBehaviour
{
    public Transform cabin;
    public Transform cabinLeftDoor;
    public Transform cabinRightDoor;
    public float[] floorHeights;
    public Transform[] leftDoors;
    public Transform[] rightDoors;
    public AudioClip openDoorsFx;
    public AudioClip MoveCabinFx;
    private int floorStart;
    private bool moved = false;
    private bool closed = false;
    private AudioSource fxSource;

    void Start()
    {
        fxSource = cabin.GetComponent<AudioSource>();
    }

    public void PressButtonOutside(int floor, float delay)
    {
        // Example: with the cabin on floor 2 and its doors shut, a call from floor 2 passes
        // because closed is true and only opens the doors; with the doors still open, the same
        // call is ignored.
        if (floor != floorStart || closed)
        {
            
            if (!moved)
            {
                StartCoroutine(PressButtonOutsideCoroutine(floor, delay));
            }
        }
    }

    public void PressButtonInside(int floorDest, float delay)
    {
        if (floorDest != floorStart || closed)
        {                        
            if (!moved)
            {
                StartCoroutine(PressButtonInsideCoroutine(floorDest, delay));
            }
        }
    }

    public void CloseDoors(float delay)
    {
        // Stopping and starting by name lets a new call cancel a pending close, so the latest
        // delay wins.
        StopCoroutine("CloseDoorsCoroutine");
        StartCoroutine("CloseDoorsCoroutine", delay);
    }

    IEnumerator PressButtonOutsideCoroutine(int floor, float delay)
    {        
        moved = true;
        closed = true;
        // Stops any scheduled close so it cannot fire during the trip.
        StopCoroutine("CloseDoorsCoroutine");
        if (floorStart != floor)
        {            
            // Doors left open on the old floor close before the cabin leaves it.
            if (floorStart > 0)
            {
                CloseInDoors();
                CloseOutDoors(floorStart - 1);
            }
            // floorStart changes before the wait, so the close scheduled at the end acts on the
            // new floor.
            floorStart = floor;
            fxSource.clip = MoveCabinFx;            
            fxSource.Play();
            // The cabin jumps to the new height at once; the only travel delay is the wait for the
            // move sound's length.
            cabin.localPosition = new Vector3(cabin.localPosition.x, floorHeights[floor - 1], cabin.localPosition.z);
            yield return new WaitForSeconds(MoveCabinFx.length);
        }

        OpenOutDoors(floor - 1);
        fxSource.clip = openDoorsFx;
        fxSource.Play();
        // Outer doors open first and the cabin doors 0.35 s later; the inside button reverses this
        // order.
        yield return new WaitForSeconds(0.35f);
        OpenInDoors();
        moved = false;
        closed = false;
        // Doors close on their own after 3 s unless another call to CloseDoors restarts the timer.
        CloseDoors(3);
    }

    IEnumerator PressButtonInsideCoroutine(int floorDest, float delay)
    {
        moved = true;
        // Doors still open on the start floor close first, outer then cabin, before the cabin
        // moves.
        if (!closed)
        {
            closed = true;
            CloseOutDoors(floorStart - 1);            
            fxSource.clip = openDoorsFx;
            fxSource.Play();
            yield return new WaitForSeconds(0.35f);
            CloseInDoors();
            yield return new WaitForSeconds(openDoorsFx.length);
        }

        if (floorStart != floorDest)
        {
            fxSource.clip = MoveCabinFx;
            fxSource.Play();
            cabin.localPosition = new Vector3(cabin.localPosition.x, floorHeights[floorDest - 1], cabin.localPosition.z);
            yield return new WaitForSeconds(MoveCabinFx.length);
        }
        OpenInDoors();
        fxSource.clip = openDoorsFx;
        fxSource.Play();
        yield return new WaitForSeconds(0.35f);

        OpenOutDoors(floorDest - 1);
        // Unlike the outside call, floorStart changes only after arrival and the doors opening.
        floorStart = floorDest;

        moved = false;
        closed = false;
        CloseDoors(3);
    }

    IEnumerator CloseDoorsCoroutine(float delay)
    {
        // While this close is pending, a press on the current floor is ignored; once it finishes,
        // closed is true and the same press reopens the doors.
        closed = false;

        yield return new WaitForSeconds(delay);
        fxSource.clip = openDoorsFx;
        fxSource.Play();
        CloseInDoors();
        yield return new WaitForSeconds(0.35f);
        CloseOutDoors(floorStart - 1);
        
        closed = true;
    }

    void OpenOutDoors(int floor)
    {
        leftDoors[floor].GetComponent<Animator>().speed = 0.75f;
        rightDoors[floor].GetComponent<Animator>().speed = 0.75f;
        // The door Animators read the integer "speed": OpenOutDoors and OpenInDoors set 1 and the
        // close methods set -1, while Animator.speed 0.75 slows playback.
        leftDoors[floor].GetComponent<Animator>().SetInteger("speed", 1);
        rightDoors[floor].GetComponent<Animator>().SetInteger("speed", 1);
        closed = false;
    }

    void OpenInDoors()
    {
        cabinLeftDoor.GetComponent<Animator>().speed = 0.75f;
        cabinRightDoor.GetComponent<Animator>().speed = 0.75f;
        cabinLeftDoor.GetComponent<Animator>().SetInteger("speed", 1);
        cabinRightDoor.GetComponent<Animator>().SetInteger("speed", 1);
        closed = false;
    }

    void CloseOutDoors(int floor)
    {                
        leftDoors[floor].GetComponent<Animator>().speed = 0.75f;
        rightDoors[floor].GetComponent<Animator>().speed = 0.75f;
        leftDoors[floor].GetComponent<Animator>().SetInteger("speed", -1);
        rightDoors[floor].GetComponent<Animator>().SetInteger("speed", -1);
        closed = true;
    }

    void CloseInDoors()
    {
        cabinLeftDoor.GetComponent<Animator>().speed = 0.75f;
        cabinRightDoor.GetComponent<Animator>().speed = 0.75f;
        cabinLeftDoor.GetComponent<Animator>().SetInteger("speed", -1);
        cabinRightDoor.GetComponent<Animator>().SetInteger("speed", -1);
        closed = true;
    }
}

/*
 * Drives a scripted fight scene between three Playerlv3 characters as a state machine held in the
 * integer check. Update polls character positions each frame. When a distance threshold is
 * crossed, it moves check to the next value and starts DelayStart (stages up to 24) or DelayPlay
 * (stages 24 to 32). The coroutine's matching block plays that stage's animator parameters,
 * sounds, turns and moves with timed waits, then sets check to the next waiting value that Update
 * polls. Play is the public entry that resumes the scene after DelayStart hands control to
 * Uimanager at stage 24. The helper methods pulse the shared 17check animator integer, start runs
 * and snap models to the ground line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story38 : MonoBehaviour
{
	/// <summary>
	/// Awake sets this to the most recently awoken instance, so other code can reach the scene
	/// without a reference.
	/// </summary>
	public static Story38 instance;
	public Playerlv3 boy;
	public Playerlv3 girl;
	public Playerlv3 enamy;
	/// <summary>
	/// Shared IK target: the boy's and girl's EnamyIK left hands point here from stage 0. Update
	/// keeps it beside the boy while check is below 3 and again at 32, where the girl is also
	/// pinned to it.
	/// </summary>
	public Transform tagetIK;
	/// <summary>
	/// Its x is the line the boy must reach, moving left (x at or below it), to start stage 2. Its
	/// y is the ground height that FixPosition snaps models to.
	/// </summary>
	public Transform tagetStop;
	/// <summary>
	/// Reference point for stages 14 and 15. The boy stops once he is left of it, and stage 16
	/// starts once the enamy's x is under this x plus 3; e.g. with this point at 0, that happens
	/// when the enamy is left of 3.
	/// </summary>
	public Transform tagetStopP1;
	/// <summary>
	/// Stage counter shared by Update, DelayStart and DelayPlay. Values Update polls are waiting
	/// stages; the values it sets before starting a coroutine select that coroutine's block. Update
	/// uses separate ifs, not else-if, so one frame can pass through several stages, e.g. 14 to 15
	/// to 16 if the enamy is already close.
	/// </summary>
	public int check;
	/// <summary>
	/// Put on the enamy's first skinned mesh in stage 0.
	/// </summary>
	public Material mtBlue;
	public GameObject animator17;
	/// <summary>
	/// Shown while the boy walks off near the end of stage 24 and again in stage 32; hidden by
	/// Play's first block.
	/// </summary>
	public GameObject effct;
	/// <summary>
	/// Turned off near the end of stage 24, when sadLove starts.
	/// </summary>
	public GameObject sound;
	/// <summary>
	/// Activated by Play and turned off in stage 30, before sadLove plays again.
	/// </summary>
	public GameObject sound1;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// With check at 0 this runs the setup block; every later block is reached only after
		// Update changes check.
		StartCoroutine(DelayStart());
	}

	/// <summary>
	/// Runs only the block matching the current check. A block that sets the next waiting state
	/// before its last yield ends with yield break: Update starts the next block in its own
	/// coroutine, so this one must not fall into it as well.
	/// </summary>
	public IEnumerator DelayStart()
	{
		if (check == 0)
		{
			girl.IsGirl(true);
			boy.OnWaking(false);
			girl.OnWaking(false);
			enamy.CreateIcon();
			boy.CreateIcon();
			girl.CreateIcon();
			yield return new WaitForSeconds(0.1f);
			// WaitForSeconds uses scaled time, so from here every wait runs faster in real time: a
			// 1.5 s wait lasts 1 s until stage 32 resets the scale.
			Time.timeScale = 1.5f;
			girl.icon.GetComponent<Icon>().Loadicon("0");
			boy.icon.GetComponent<Icon>().Loadicon("0");
			enamy.icon.GetComponent<Icon>().Loadicon("0");
			enamy.amin.Play("idieBoxing17");
			// The enamy's model stays hidden until stage 2 reactivates it.
			enamy.amin.gameObject.SetActive(false);
			enamy.transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtBlue;
			// Both the boy's and girl's left hands are driven toward tagetIK, which Update keeps
			// near the boy until check reaches 3.
			boy.amin.gameObject.AddComponent<EnamyIK>();
			boy.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
			boy.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
			girl.amin.gameObject.AddComponent<EnamyIK>();
			girl.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
			girl.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
		}
		if (check == 2)
		{
			// The enamy appears and steps through 17check values 1, 0 and 2, then the boy reacts
			// and the hand hold is released.
			enamy.Turning(90);
			enamy.amin.gameObject.SetActive(true);
			enamy.amin.Play("idieBoxing17");
			enamy.amin.SetInteger("17check", 1);
			yield return new WaitForSeconds(1f);
			enamy.amin.SetInteger("17check", 0);
			yield return new WaitForSeconds(0.8f);
			enamy.amin.SetInteger("17check", 2);
			yield return new WaitForSeconds(0.6f);
			boy.amin.Play("nga");
			SoundManager.instance.hitFight.Play();
			boy.Turning(180);
			// Disabling IK lets the boy and girl animate freely; only the boy's is turned back on,
			// in stage 32.
			boy.amin.GetComponent<EnamyIK>().enabled = false;
			girl.amin.GetComponent<EnamyIK>().enabled = false;
			// DelayAni clears the enamy's 17check after 0.3 s, so the value 2 acts as a short
			// pulse.
			StartCoroutine(DelayAni(enamy));
			girl.icon.GetComponent<Icon>().Loadicon("het");
			yield return new WaitForSeconds(0.8f);
			enamy.amin.SetTrigger("turn");
			girl.Turning(90);
			girl.amin.Play("idieBoxing17");
			yield return new WaitForSeconds(1.5f);
			girl.icon.GetComponent<Icon>().Loadicon("0");
			enamy.Turning(0);
			enamy.amin.SetInteger("17check", 3);
			yield return new WaitForSeconds(0.6f);
			girl.amin.SetInteger("17check", 4);
			girl.Turning(0);
			SoundManager.instance.hitFight.Play();
			// Snaps the enamy back to tagetStop's height, keeping its x.
			FixPosition(enamy);
			yield return new WaitForSeconds(0.5f);
			enamy.Turning(90);
			enamy.amin.SetInteger("17check", 7);
			yield return new WaitForSeconds(0.5f);
			enamy.Turning(90);
			yield return new WaitForSeconds(1f);
			boy.amin.SetInteger("17check", 6);
			FixPosition(enamy);
			yield return new WaitForSeconds(1.8f);
			// The boy runs right, and check 3 makes Update wait until he is within 2.2 units of
			// the enamy.
			OnRun(boy, true);
			check = 3;
		}
		if (check == 4)
		{
			boy.amin.SetInteger("17check", 8);
			StartCoroutine(DelayAni(boy));
			girl.amin.SetInteger("17check", 10);
			StartCoroutine(DelayAni(girl));
			yield return new WaitForSeconds(0.5f);
			yield return new WaitForSeconds(0.5f);
			SoundManager.instance.die.Play();
			enamy.Turning(180);
			enamy.amin.SetInteger("17check", 9);
			yield return new WaitForSeconds(1f);
			OnRun(boy, false);
			// Setting 5 before the last wait lets Update watch for the boy coming within 1.5 units
			// of the girl while the turns below still finish.
			check = 5;
			yield return new WaitForSeconds(1f);
			girl.Turning(90);
			enamy.Turning(0);
			enamy.amin.SetInteger("17check", 6);
			yield break;
		}
		if (check == 6)
		{
			// Both characters are snapped to the ground and sent running right toward the enamy.
			boy.amin.SetTrigger("idie");
			boy.Turning(90);
			FixPosition(boy);
			FixPosition(girl);
			yield return new WaitForSeconds(0.5f);
			OnRun(boy, true);
			check = 7;
			OnRun(girl, true);
		}
		if (check == 8)
		{
			// StartCoroutine runs this up to its first yield in the same frame Update set 8. Check
			// stays at 8, which Update also polls, waiting for the girl to come within 4 units of
			// the enamy.
			boy.amin.SetInteger("17check", 11);
			SetTriger(enamy, 3);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.1f);
			yield break;
		}
		if (check == 9)
		{
			girl.amin.SetInteger("17check", 12);
			yield return new WaitForSeconds(1f);
			enamy.amin.SetInteger("17check", 0);
			yield return new WaitForSeconds(1f);
			girl.amin.SetTrigger("idie");
			yield return new WaitForSeconds(0.5f);
			FixPosition(girl);
			girl.Turning(-90);
			enamy.Turning(90);
			enamy.Run(true);
			// The enamy is already running right; Update starts stage 11 once he comes within 1.8
			// units of the girl.
			check = 10;
			yield return new WaitForSeconds(0.1f);
			girl.Turning(0);
			girl.amin.SetInteger("17check", 3);
			yield break;
		}
		if (check == 11)
		{
			// An exchange of blows: values 13 and 14 alternate between the enamy and the girl, and
			// each hit is paired with hitFight and followed by 1 s and 0.3 s waits.
			enamy.amin.SetInteger("17check", 13);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1f);
			FixPosition(enamy);
			enamy.Turning(0);
			enamy.amin.SetInteger("17check", 14);
			yield return new WaitForSeconds(0.3f);
			girl.Turning(180);
			girl.amin.SetInteger("17check", 13);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1f);
			girl.amin.SetInteger("17check", 14);
			yield return new WaitForSeconds(0.3f);
			enamy.amin.SetInteger("17check", 13);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1f);
			enamy.amin.SetInteger("17check", 14);
			yield return new WaitForSeconds(0.3f);
			girl.amin.SetInteger("17check", 13);
			SoundManager.instance.hitFight.Play();
			boy.amin.SetInteger("17check", 10);
			yield return new WaitForSeconds(1f);
			girl.amin.SetInteger("17check", 14);
			yield return new WaitForSeconds(0.3f);
			enamy.amin.SetInteger("17check", 13);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1f);
			enamy.amin.SetInteger("17check", 15);
			yield return new WaitForSeconds(0.7f);
			girl.amin.SetInteger("17check", 9);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.4f);
			OnRun(enamy, false);
			// The enamy runs left; stage 12 waits until the boy's x passes the enamy's x minus 4.
			check = 12;
			girl.icon.GetComponent<Icon>().Loadicon("met");
		}
		if (check == 13)
		{
			enamy.amin.SetInteger("17check", 16);
			boy.Turning(-90);
			yield return new WaitForSeconds(0.5f);
			boy.amin.SetInteger("17check", 17);
			yield return new WaitForSeconds(0.5f);
			enamy.amin.SetInteger("17check", 0);
			yield return new WaitForSeconds(1f);
			OnRun(boy, false);
			OnRun(enamy, false);
			// Both run left. Update handles stage 14 without a coroutine: it fires the boy's idie
			// trigger once he is left of tagetStopP1.
			check = 14;
		}
		if (check == 16)
		{
			enamy.amin.SetInteger("17check", 12);
			yield return new WaitForSeconds(2.3f);
			enamy.amin.SetTrigger("idie");
			yield return new WaitForSeconds(0.5f);
			FixPosition(boy);
			FixPosition(enamy);
			enamy.Turning(90);
			enamy.amin.SetInteger("17check", 0);
			OnRun(enamy, true);
			// The enamy runs right; stage 18 starts when he comes within 2.5 units of the boy.
			check = 17;
		}
		if (check == 18)
		{
			boy.Turning(180);
			boy.amin.SetInteger("17check", 14);
			yield return new WaitForSeconds(0.075f);
			enamy.amin.SetInteger("17check", 13);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1f);
			enamy.amin.SetTrigger("idie");
			boy.amin.SetInteger("17check", 15);
			yield return new WaitForSeconds(0.7f);
			enamy.amin.SetInteger("17check", 13);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1f);
			enamy.amin.SetInteger("17check", 18);
			boy.amin.SetInteger("17check", 19);
			yield return new WaitForSeconds(0.3f);
			// Spaced hitFight calls (after 0.3, 1.7, 0.5, 0.3 and 0.6 s) play while the enamy
			// holds 18 and the boy holds 19.
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1.7f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.5f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.3f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.6f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.7f);
			enamy.amin.SetInteger("17check", 2);
			StartCoroutine(DelayAni(enamy));
			yield return new WaitForSeconds(0.5f);
			boy.amin.SetInteger("17check", 4);
			yield return new WaitForSeconds(0.2f);
			SoundManager.instance.hitFight.Play();
			// Thirty steps of 0.1 along the boy's local x move him 3 units. Each WaitForSeconds
			// lasts at least one frame, so the slide takes at least 30 frames whatever the frame
			// rate.
			for (int i = 0; i < 30; i++)
			{
				yield return new WaitForSeconds(0.01f);
				boy.transform.Translate(0.1f, 0, 0f);
			}
			yield return new WaitForSeconds(0.4f);
			boy.Turning(-90);
			boy.amin.SetInteger("17check", 6);
			yield return new WaitForSeconds(0.2f);
			enamy.amin.SetTrigger("walking");
			FixPosition(enamy);
			// Stage 19 waits for the enamy to come within 1.3 units of the boy.
			check = 19;
		}
		if (check == 20)
		{
			enamy.Turning(0);
			enamy.amin.SetInteger("17check", 20);
			StartCoroutine(DelayAni(enamy));
			yield return new WaitForSeconds(0.25f);
			// Lifts the enamy 0.3 along its local y; the FixPosition below returns it to ground
			// height.
			enamy.transform.Translate(0f, 0.3f, 0f);
			boy.amin.SetInteger("17check", 4);
			yield return new WaitForSeconds(0.2f);
			SoundManager.instance.hitFight.Play();
			for (int i = 0; i < 30; i++)
			{
				yield return new WaitForSeconds(0.01f);
				boy.transform.Translate(0.1f, 0, 0f);
			}
			yield return new WaitForSeconds(0.5f);
			FixPosition(enamy);
			boy.icon.GetComponent<Icon>().Loadicon("met");
			boy.amin.SetInteger("17check", 10);
			yield return new WaitForSeconds(1.4f);
			enamy.Turning(90);
			enamy.amin.SetTrigger("walking");
			girl.amin.SetInteger("17check", 10);
			// Stage 21 uses the same 1.3-unit test against the boy.
			check = 21;
		}
		if (check == 22)
		{
			enamy.amin.SetInteger("17check", 15);
			StartCoroutine(DelayAni(enamy));
			yield return new WaitForSeconds(0.55f);
			boy.amin.SetInteger("17check", 4);
			yield return new WaitForSeconds(0.2f);
			SoundManager.instance.hitFight.Play();
			girl.amin.SetFloat("Blend", 1f);
			girl.Turning(-90);
			girl.amin.SetTrigger("walking");
			yield return new WaitForSeconds(1.4f);
			enamy.Turning(90);
			enamy.amin.SetTrigger("idie");
			enamy.icon.GetComponent<Icon>().Loadicon("Read");
			yield return new WaitForSeconds(1.5f);
			enamy.icon.GetComponent<Icon>().Loadicon("0");
			girl.icon.GetComponent<Icon>().Loadicon("0");
			// Stage 23 waits for the enamy to come within 1.3 units of the girl.
			check = 23;
		}
		if (check == 24)
		{
			enamy.amin.SetInteger("17check", 15);
			StartCoroutine(DelayAni(enamy));
			yield return new WaitForSeconds(0.55f);
			girl.amin.SetInteger("17check", 4);
			yield return new WaitForSeconds(0.2f);
			SoundManager.instance.hitFight.Play();
			// Thirty steps of 0.22 move the girl 6.6 units along her local x.
			for (int i = 0; i < 30; i++)
			{
				yield return new WaitForSeconds(0.012f);
				girl.transform.Translate(0.22f, 0, 0f);
			}
			yield return new WaitForSeconds(1f);
			boy.amin.SetInteger("17check", 10);
			yield return new WaitForSeconds(3.5f);
			enamy.Turning(90);
			enamy.amin.SetTrigger("idie");
			boy.amin.SetFloat("Blend", 1f);
			boy.Turning(90);
			boy.amin.speed = 0.8f;
			effct.SetActive(true);
			boy.amin.SetTrigger("walking");
			girl.icon.GetComponent<Icon>().Loadicon("met");
			yield return new WaitForSeconds(0.5f);
			girl.amin.SetInteger("17check", 10);
			yield return new WaitForSeconds(3.5f);
			SoundManager.instance.die.enabled = false;
			girl.Ondie();
			girl.amin.SetTrigger("die");
			yield return new WaitForSeconds(1f);
			boy.amin.SetInteger("17check", 21);
			boy.transform.Translate(0f, 0.1f, 0f);
			boy.icon.GetComponent<Icon>().Loadicon("buon");
			girl.icon.GetComponent<Icon>().Loadicon("0");
			sound.SetActive(false);
			SoundManager.instance.sadLove.Play();
			yield return new WaitForSeconds(1.4f);
			// Hands control to Uimanager. Check is left at 24, so DelayPlay's first block matches
			// when Play is called.
			Uimanager.instance.timedelay = 11f;
			Uimanager.instance.OnOnCompleteStartStory();
		}
	}

	/// <summary>
	/// Sets the shared 17check integer on any character passed in, with no reset afterwards.
	/// </summary>
	void SetTriger(Playerlv3 enamy, int value)
	{
		enamy.amin.SetInteger("17check", value);
	}

	/// <summary>
	/// Faces the character right (90) when isRight is true and left (-90) otherwise, then fires the
	/// run trigger.
	/// </summary>
	void OnRun(Playerlv3 enamy, bool isRight)
	{
		enamy.Turning(isRight ? 90 : -90);
		enamy.amin.SetTrigger("run");
	}

	/// <summary>
	/// Resets 17check to 0 after 0.3 s, so a value set just before acts as a one-shot pulse. It
	/// runs as its own coroutine, so the caller's timeline is not delayed.
	/// </summary>
	IEnumerator DelayAni(Playerlv3 enamy)
	{
		yield return new WaitForSeconds(0.3f);
		enamy.amin.SetInteger("17check", 0);
	}

	/// <summary>
	/// Keeps the model's x, takes y from tagetStop and forces z to 0. For example, a model at (4.2,
	/// 1.7, 0.5) with tagetStop at y 0.9 ends at (4.2, 0.9, 0).
	/// </summary>
	void FixPosition(Playerlv3 enamy)
	{
		enamy.amin.transform.position = new Vector3(enamy.amin.transform.position.x, tagetStop.transform.position.y, 0);
	}

	/// <summary>
	/// sound1 is turned on in every case, but DelayPlay only acts when check is 24, 26, 28, 30 or
	/// 32.
	/// </summary>
	public void Play()
	{
		StartCoroutine(DelayPlay());
		sound1.SetActive(true);
	}

	public IEnumerator DelayPlay()
	{
		// Restores the boy's animator speed from the 0.8 set in stage 24 and sends him running
		// left. Check 25 lets Update start stage 26 when the enamy is within 1.3 units.
		if (check == 24)
		{
			yield return new WaitForSeconds(0.5f);
			effct.SetActive(false);
			boy.icon.GetComponent<Icon>().Loadicon("tucgian");
			boy.amin.speed = 1f;
			yield return new WaitForSeconds(1.5f);
			OnRun(boy, false);
			boy.icon.GetComponent<Icon>().Loadicon("0");
			check = 25;
		}
		if (check == 26)
		{
			boy.Turning(180);
			boy.amin.SetInteger("17check", 20);
			StartCoroutine(DelayAni(boy));
			StartCoroutine(DelayAni(enamy));
			yield return new WaitForSeconds(0.25f);
			boy.transform.Translate(0f, 0.3f, 0f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.3f);
			enamy.Turning(90);
			enamy.amin.SetInteger("17check", 4);
			// Twenty steps of -0.2 push the enamy 4 units along its local negative x.
			for (int i = 0; i < 20; i++)
			{
				yield return new WaitForSeconds(0.012f);
				enamy.transform.Translate(-0.2f, 0, 0f);
			}
			yield return new WaitForSeconds(0.3f);
			boy.Turning(180);
			boy.Turning(-90);
			boy.amin.SetTrigger("walking");
			yield return new WaitForSeconds(0.3f);
			enamy.amin.SetInteger("17check", 10);
			// Stage 27 uses the same 1.3-unit test before starting stage 28.
			check = 27;
		}

		if (check == 28)
		{
			boy.amin.SetInteger("17check", 18);
			enamy.amin.SetInteger("17check", 19);
			yield return new WaitForSeconds(0.3f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1.7f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.5f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.3f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.6f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(0.7f);
			// Six steps of 0.15 move the two characters 0.9 each in opposite local directions, 1.8
			// apart in total.
			for (int i = 0; i < 6; i++)
			{
				yield return new WaitForSeconds(0.012f);
				enamy.transform.Translate(0.15f, 0, 0f);
				boy.transform.Translate(-0.15f, 0, 0f);
			}
			FixPosition(boy);
			FixPosition(enamy);
			boy.amin.SetInteger("17check", 22);
			enamy.amin.SetInteger("17check", 23);
			yield return new WaitForSeconds(1f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(1f);
			SoundManager.instance.hitFight.Play();
			yield return new WaitForSeconds(2.2f);
			boy.amin.SetTrigger("walking");
			// Stage 29 waits for the boy to get more than 3.3 units left of the enamy. The yield
			// break below keeps this coroutine from also running stage 30.
			check = 29;
			enamy.icon.GetComponent<Icon>().Loadicon("met");
			yield return new WaitForSeconds(1.5f);
			enamy.amin.SetInteger("17check", 10);
			yield break;
		}
		if (check == 30)
		{
			boy.Turning(90);
			boy.amin.SetInteger("17check", 16);
			StartCoroutine(DelayAni(boy));
			yield return new WaitForSeconds(1.2f);
			SoundManager.instance.hitFight.Play();
			enamy.BackPlayerToPosAminXY();
			enamy.Ondie();
			enamy.amin.transform.localPosition = new Vector3(-0.2f, 0.95f, 0f);
			enamy.OnDieFocore2D(new Vector2(15f, 3f));
			yield return new WaitForSeconds(1f);
			boy.icon.GetComponent<Icon>().Loadicon("buon");
			enamy.icon.GetComponent<Icon>().Loadicon("0");
			boy.amin.SetFloat("Blend", 2f);
			boy.Turning(90);
			boy.amin.SetTrigger("run");
			// The boy runs right toward the girl; stage 32 begins when his x passes hers.
			check = 31;
			sound1.SetActive(false);
			SoundManager.instance.sadLove.Play();
		}
		if (check == 32)
		{
			// Final pose: the boy walks left with both IK hands on tagetIK. Update now places that
			// target 0.3 left of and 1 above him each frame and moves the girl's model onto it.
			effct.SetActive(true);
			boy.Turning(-90);
			boy.amin.SetTrigger("walking");
			boy.amin.GetComponent<EnamyIK>().enabled = true;
			boy.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
			boy.amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetIK;
			girl.amin.transform.localEulerAngles = new Vector3(0, 172, 0);
		}
	}

	void Update()
	{
		// Each crossing sets check before starting the coroutine, so the coroutine's block test
		// sees the new value.
		if (check == 0)
		{
			var pos = boy.amin.transform.position;
			if (pos.x <= tagetStop.transform.position.x)
			{
				check = 2;
				StartCoroutine(DelayStart());
			}
		}
		if (check < 3)
		{
			// Holds the IK target 0.3 right of and 0.9 above the boy while check is below 3.
			tagetIK.position = new Vector3(boy.amin.transform.position.x + 0.3f, boy.amin.transform.position.y + 0.9f, boy.amin.transform.position.z);
		}
		if (check == 3)
		{
			var pos = boy.amin.transform.position;
			// Example: with the enamy at x 10, stage 4 starts once the boy passes 7.8.
			if (pos.x > enamy.amin.transform.position.x - 2.2f)
			{
				check = 4;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 5)
		{
			var pos = boy.amin.transform.position;
			if (pos.x < girl.amin.transform.position.x + 1.5f)
			{
				check = 6;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 7)
		{
			var pos = boy.amin.transform.position;
			if (pos.x > enamy.amin.transform.position.x - 4.5f)
			{
				check = 8;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 8)
		{
			// Eight is both an action stage and a waiting stage. The block above may have just
			// started it in this same frame, and this test can then move on to 9 at once.
			var pos = girl.amin.transform.position;
			if (pos.x > enamy.amin.transform.position.x - 4f)
			{
				check = 9;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 10)
		{
			var pos = enamy.amin.transform.position;
			if (pos.x > girl.amin.transform.position.x - 1.8f)
			{
				check = 11;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 12)
		{
			var pos = boy.amin.transform.position;
			if (pos.x > enamy.amin.transform.position.x - 4f)
			{
				check = 13;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 14)
		{
			var pos = tagetStopP1.position;
			if (pos.x > boy.amin.transform.position.x)
			{
				check = 15;
				// Stops the boy directly; the stage 15 test just below runs in this same Update.
				boy.amin.SetTrigger("idie");
			}
		}
		if (check == 15)
		{
			var pos = tagetStopP1.position;
			if (pos.x > enamy.amin.transform.position.x - 3f)
			{
				check = 16;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 17)
		{
			var pos = enamy.amin.transform.position;
			if (pos.x > boy.amin.transform.position.x - 2.5f)
			{
				check = 18;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 19)
		{
			var pos = enamy.amin.transform.position;
			if (pos.x > boy.amin.transform.position.x - 1.3f)
			{
				check = 20;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 21)
		{
			var pos = enamy.amin.transform.position;
			if (pos.x > boy.amin.transform.position.x - 1.3f)
			{
				check = 22;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 23)
		{
			var pos = enamy.amin.transform.position;
			if (pos.x > girl.amin.transform.position.x - 1.3f)
			{
				check = 24;
				StartCoroutine(DelayStart());
			}
		}
		if (check == 25)
		{
			var pos = enamy.amin.transform.position;
			if (pos.x > boy.amin.transform.position.x - 1.3f)
			{
				check = 26;
				// From stage 25 on, stages run in DelayPlay instead of DelayStart.
				StartCoroutine(DelayPlay());
			}
		}
		if (check == 27)
		{
			var pos = enamy.amin.transform.position;
			if (pos.x > boy.amin.transform.position.x - 1.3f)
			{
				check = 28;
				StartCoroutine(DelayPlay());
			}
		}
		if (check == 29)
		{
			var pos = boy.amin.transform.position;
			if (pos.x < enamy.amin.transform.position.x - 3.3f)
			{
				check = 30;
				StartCoroutine(DelayPlay());
			}
		}
		if (check == 31)
		{
			var pos = boy.amin.transform.position;
			if (pos.x > girl.amin.transform.position.x)
			{
				check = 32;
				StartCoroutine(DelayPlay());
				// Returns time to normal speed from the 1.5 set in stage 0.
				Time.timeScale = 1;
			}
		}
		if (check == 32)
		{
			tagetIK.position = new Vector3(boy.amin.transform.position.x - 0.3f, boy.amin.transform.position.y + 1f, boy.amin.transform.position.z);
			// Moves the girl's model onto the target every frame, so she follows the boy's hands.
			girl.amin.transform.position = tagetIK.position;
		}
	}
}

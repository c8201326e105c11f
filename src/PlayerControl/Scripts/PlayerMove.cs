/*
 * Drives one hero on a multi-floor lane: it walks the hero, stops it behind other heroes or in
 * front of a monster, runs repeating attack coroutines, applies incoming damage, and moves it up a
 * floor. Start reads upgrade and level data from the UIController and GM objects, then starts the
 * self-restarting PlayerRay loop. PlayerRay handles movement and engagement, and CopyTrigger
 * handles floor edges. While StateBaseAttack is 1, only one attack coroutine chain runs: the
 * normal attack, or a skill or special that takes over and hands back to it. Coroutines are
 * started and stopped by string name, so the names in those calls must match the method names
 * exactly.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

using System.Linq;

/// <summary>
/// A MonoBehaviour that needs an Animator, a Rigidbody and a Collider on the same object, and at
/// least two child levels under child 0. Grandchild 0 is the HP bar fill and grandchild 1 is its
/// background.
/// </summary>
public class PlayerMove : MonoBehaviour
{

    /// <summary>
    /// Current hit points. They are set to PlayerPullHp in Start, lowered by PlayerDamaged, and
    /// start the death sequence once below 1.
    /// </summary>
    public int PlayerHp;

    public int PlayerDamage;

    /// <summary>
    /// Maximum hit points, used as the denominator for the HP bar width and as the value PlayerHp
    /// is reset to.
    /// </summary>
    public int PlayerPullHp;
    /// <summary>
    /// Special-attack multiplier taken from LevelUpControl for this hero's current level and
    /// rounded up to an int.
    /// </summary>
    public int PlayerLevelUpDamage = 1;

    /// <summary>
    /// Crit chance as a percent, compared as PlayerCriPro * 10 against a roll of 0 to 999. For
    /// example, 20 means rolls below 200 crit, which is 20 percent.
    /// </summary>
    public float PlayerCriPro;
    /// <summary>
    /// Multiplier applied to PlayerDamage on a critical hit.
    /// </summary>
    public float PlayerCriDamage;

    /// <summary>
    /// Miss chance as a percent. An attack lands only when a 0 to 999 roll is greater than
    /// PlayerMiss * 10.
    /// </summary>
    public float PlayerMiss;

    /// <summary>
    /// Base multiplier for special-attack damage, combined with a per-hero factor and
    /// PlayerLevelUpDamage.
    /// </summary>
    public float PlayerSpecialDamage;

    /// <summary>
    /// 1 while the hero is engaged with a monster directly ahead, 0 otherwise. PlayerDamaged
    /// ignores hits while this is 0.
    /// </summary>
    public int StateFront;

    public float[] Skill_Damage;

    /// <summary>
    /// Set to 1 while the hero waits at a floor edge for the fight floor to change, and cleared by
    /// NowUp and the StopCheckUpFloor and StartCheckUpFloor calls.
    /// </summary>
    public int StateCanUp;

    /// <summary>
    /// Lock for the attack chain: AttackAni starts a new normal attack only while this is 0. Skill
    /// and special set it to 1 so the normal chain stays blocked until they finish.
    /// </summary>
    public int StateBaseAttack;
    public int StateSkillAttack;
    public int StateSpecial;

    /// <summary>
    /// Floor number, starting at 1. Its parity sets the walking direction: odd floors walk right
    /// (DirWalk 1) and even floors walk left (DirWalk -1).
    /// </summary>
    public int FloorNowIndex = 1;

    /// <summary>
    /// Walking direction, +1 or -1. It multiplies velocity, ray direction and every effect offset
    /// so positions mirror on even floors.
    /// </summary>
    public int DirWalk = 1;

    /// <summary>
    /// Horizontal walk speed in units per second. ArrangePlusSpeed adjusts it by a percentage.
    /// </summary>
    public float TestWalkSpeed = 0.6f;

    public float PlayerRegen;

	/// <summary>
	/// pushHeight and pushForce shape the knockback impulse applied in DestoryMe when the hero
	/// dies.
	/// </summary>
	public float pushHeight;
	public float pushForce;

    public Animator animator;
	public bool StateDie;

    private GameObject AniReplace;

    /// <summary>
    /// hit_0 holds the movement ray's result and hit_1 holds the attack rays' results, so the two
    /// loops do not overwrite each other.
    /// </summary>
    private RaycastHit hit_0, hit_1;

    private GameObject[] gos;
    private GameObject[] specialarr;

    private Vector3 rayOrigin, rayDirection, attackRayOrigin, attackRayDirection;

    /// <summary>
    /// RightSwitch and LeftSwitch latch each floor edge so CopyTrigger handles it only once per
    /// pass. Reaching one edge clears the other latch.
    /// </summary>
    private bool RightSwitch;

    private bool LeftSwitch;

    public GameObject PlayerHPLabel;

    /// <summary>
    /// Combo step for the skill, from 1 to 5. Each step raises the skill damage multiplier by 0.3,
    /// and a miss resets the combo to step 1.
    /// </summary>
    private int SkillContinue = 1;

    /// <summary>
    /// These fields hold the absolute bonus amounts last added to HP, damage and speed, not
    /// percentages. The Arrange methods subtract them first so re-applying a bonus replaces the old
    /// one instead of stacking on it.
    /// </summary>
    public float PreviousHealthPlusPercent;
    public float PreviousAttackPlusPercent;
    public float PreviousSpeedPlusPercent;

    /// <summary>
    /// One-based hero index parsed from the object name. It indexes the per-hero arrays in
    /// MoneyControl and LevelUpControl with HeroNumber - 1.
    /// </summary>
    int HeroNumber;

    /// <summary>
    /// These fractions set how much random reduction each attack kind can take. Damage is the full
    /// value minus a random amount up to value * range.
    /// </summary>
    public float NomalAttackRandomRange;
    public float ComboAttackRandomRange;
    public float SkillAttackRandomRange;

    /// <summary>
    /// Time.time at spawn.
    /// </summary>
    public float BirthTime;
    
    /// <summary>
    /// Sets direction from floor parity, starts moving and the ray loop, then computes stats. The
    /// stats come from upgrade arrays and the current global bonus percentages.
    /// </summary>
    void Start()
    {
        animator = GetComponent<Animator>();
        // Odd floors keep the default right-facing setup. Even floors walk left and mirror the
        // sprite by negating localScale.x.
        if (FloorNowIndex % 2 == 1)
        {
        }
        else
        {
            DirWalk = -1;
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
        PlayerWalk();
        PlayerStartRay();
        Skill_Damage = new float[7];

        // Fills all seven Skill_Damage slots with 2.
        for(int i=0;i<7;i++){
        Skill_Damage[i] = 2f;
        }

        StateBaseAttack = 0;

        // Takes the single character at index 2 of the name, so an object named "H_3" gives hero
        // 3. int.Parse throws if that character is not a digit.
        HeroNumber = int.Parse(name.Substring(2, 1));


        // Damage is the base value plus ratio times upgrade count plus a flat extra. For example,
        // 10 + 2 * 3 + 5 gives 21.
        PlayerDamage = GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradeFirst[HeroNumber-1] + GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradeRatio[HeroNumber-1] * GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradeCount[HeroNumber-1] + GameObject.Find("UIController").GetComponent<MoneyControl>().AttackUpgradePlusFirst[HeroNumber-1];
        PlayerPullHp = GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradeFirst[HeroNumber-1] + GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradeRatio[HeroNumber-1] * GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradeCount[HeroNumber-1] + GameObject.Find("UIController").GetComponent<MoneyControl>().HPUpgradePlusFirst[HeroNumber-1];

        // Reads the level-up multiplier for this hero at the current level. Level 1 maps to column
        // 0, and Mathf.Ceil turns a value such as 1.2 into 2.
        PlayerLevelUpDamage = (int)(Mathf.Ceil(GameObject.Find("GM").GetComponent<LevelUpControl>().LevelUpPlus[HeroNumber-1, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[HeroNumber-1] - 1]));
        if (PlayerHp < 0)
        {
            DestoryMe2();
        }
        PlayerHPLabel = GameObject.Find("HPLabel");
        // Full HP must be set before ArrangePlusHealth, which applies the health bonus only when
        // PlayerHp equals PlayerPullHp.
        PlayerHp = PlayerPullHp;


        // The global health, attack and speed bonuses are applied once here. The same methods can
        // be called again later to replace them.
        ArrangePlusHealth(GameObject.Find("GM").GetComponent<ArrangePlus>().HealthPlusPercent);
        ArrangePlusAttack(GameObject.Find("GM").GetComponent<ArrangePlus>().AttackPlusPercent);

        ArrangePlusSpeed(GameObject.Find("GM").GetComponent<ArrangePlus>().SpeedPlusPercent);

        // Passes the hero's current level index to the animator parameter "LevelUP".
        GetComponent<Animator>().SetFloat("LevelUP",GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[HeroNumber - 1]);

        BirthTime = Time.time;

    }
    /// <summary>
    /// Re-reads the level-up multiplier using the same lookup as Start, so later special attacks
    /// use the new level.
    /// </summary>
    public void RefreshLevelUp()
    {
        PlayerLevelUpDamage = (int)(Mathf.Ceil(GameObject.Find("GM").GetComponent<LevelUpControl>().LevelUpPlus[HeroNumber - 1, GameObject.Find("GM").GetComponent<LevelUpControl>().IndexLevelPoint[HeroNumber - 1] - 1]));
        
        }

    /// <summary>
    /// Replaces the previous attack bonus with a new percentage. For example, damage 100 with a 20
    /// percent bonus becomes 120 and stores 20. A later call with 10 first returns to 100, then
    /// stores 10 and gives 110. Each step is rounded up, so odd values can drift by one.
    /// </summary>
    public void ArrangePlusAttack(int PlusAttack)
    {
        //데미지 이전 체인지 부분 마지막 데미지에서 퍼센트를 없애고
        PlayerDamage = (int)Mathf.Ceil(PlayerDamage - PreviousAttackPlusPercent);

        //퍼센트에 대한 새 데미지 출력
        PreviousAttackPlusPercent = Mathf.Ceil(PlayerDamage * (PlusAttack * 0.01f));

        //퍼센트 부분을 다시 더해 출력
        PlayerDamage = (int)Mathf.Ceil(PlayerDamage + PreviousAttackPlusPercent);
    }


    /// <summary>
    /// Applies the health percentage only while the hero is at full HP, and then refills PlayerHp
    /// to the new maximum. A damaged hero keeps its old maximum and stored bonus.
    /// </summary>
    public void ArrangePlusHealth(int PlusHealth)
    {
        //체력 이전 체인지 부분 마지막 데미지에서 퍼센트를 없애고
        if (PlayerHp == PlayerPullHp)
        {
            PlayerPullHp = (int)Mathf.Ceil(PlayerPullHp - PreviousHealthPlusPercent);

            //퍼센트에 대한 새 데미지 출력
            PreviousHealthPlusPercent = Mathf.Ceil(PlayerPullHp * (PlusHealth * 0.01f));

            //퍼센트 부분을 다시 더해 출력
            PlayerPullHp = (int)Mathf.Ceil(PlayerPullHp + PreviousHealthPlusPercent);

            PlayerHp = PlayerPullHp;
        }
    }

    /// <summary>
    /// Same replace-not-stack scheme as the attack bonus, but kept in float with no rounding. For
    /// example, 0.6 with 50 percent becomes 0.9 and stores 0.3.
    /// </summary>
    public void ArrangePlusSpeed(float PlusSpeed)
    {
        //데미지 이전 체인지 부분 마지막 데미지에서 퍼센트를 없애고
        TestWalkSpeed = TestWalkSpeed - PreviousSpeedPlusPercent;

        //퍼센트에 대한 새 데미지 출력
        PreviousSpeedPlusPercent = TestWalkSpeed * (PlusSpeed * 0.01f);

        //퍼센트 부분을 다시 더해 출력
        TestWalkSpeed = TestWalkSpeed + PreviousSpeedPlusPercent;
    }

    /// <summary>
    /// Sets Rigidbody velocity directly along the x axis. Speed changes take effect only the next
    /// time this runs.
    /// </summary>
    void PlayerWalk()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(DirWalk * TestWalkSpeed, 0, 0);

    }

    void PlayerStop()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Applies incoming damage after a 0.2 s delay, but only while the hero is engaged and still
    /// alive. Hits that arrive after death or disengagement are dropped.
    /// </summary>
    IEnumerator PlayerDamaged(int InputDamage)
    {
        yield return new WaitForSeconds(0.2f);
        if (StateFront == 1 && PlayerHp > 0)
        {
            PlayerHp = PlayerHp - InputDamage;
            // At 0 or below, the bar is emptied and the delayed death sequence starts. The alive
            // branch below is skipped.
            if (PlayerHp < 1)
            {
                transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(0, transform.GetChild(0).transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.GetChild(0).transform.localScale.z);
                StartCoroutine("DestoryMe");
            }
            else if (PlayerHp > 0)
            {
                if (PlayerHp/PlayerPullHp < 0.1f)
                {
                    // Bar width is the background width times current HP over max HP, evaluated
                    // left to right in float. For example, 1.0 * 30 / 120 gives 0.25.
                    transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(transform.GetChild(0).transform.GetChild(1).transform.localScale.x*PlayerHp/PlayerPullHp, transform.GetChild(0).transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.GetChild(0).transform.localScale.z);
                }
                else
                {
                    transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(transform.GetChild(0).transform.GetChild(1).transform.localScale.x*PlayerHp/PlayerPullHp, transform.GetChild(0).transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.GetChild(0).transform.localScale.z);
                }
                // Formats HP with thousands separators, so 12345 is shown as "12,345".
                PlayerHPLabel.GetComponent<SpriteText>().Text = PlayerHp.ToString("#,##0");
            }
            
        }
    }

    /// <summary>
    /// Stops the movement loop by name. It only affects a PlayerRay that was started by the string
    /// form.
    /// </summary>
    void PlayerStopRay()
    {
        StopCoroutine("PlayerRay");
    }

    void PlayerStartRay()
    {
        StartCoroutine("PlayerRay");
    }

    /// <summary>
    /// Movement loop: runs once per physics step, then starts a fresh copy of itself at the end.
    /// Any exit path, such as the HP check, ends the chain until PlayerStartRay or NowUp starts it
    /// again.
    /// </summary>
    IEnumerator PlayerRay()
    {
        yield return new WaitForFixedUpdate();
        if (PlayerHp < 0)
        {
            yield break;
        }
            
        // A hero whose direction does not match its floor parity is removed. Destroy takes effect
        // at the end of the frame, so the rest of this pass still runs.
        if (FloorNowIndex % 2 == 1 && DirWalk == -1)
        {
            Destroy(gameObject);
        }
        else if (FloorNowIndex % 2 == 0 && DirWalk == 1)
        {
            Destroy(gameObject);
        }
        

        rayOrigin = transform.position;
        rayDirection = transform.TransformDirection(new Vector3(DirWalk * 1, 0, 0));

        // Casts 0.1 units ahead in the walking direction. Objects are told apart only by name
        // prefix: "H_" for heroes and "M_" for monsters.
        if (Physics.Raycast(rayOrigin, rayDirection, out hit_0, 0.1f))
        {
            // Stops behind another hero only when that hero is further along the walking
            // direction. A hero behind it, or level with it, does not block it.
            if (hit_0.collider.name.Contains("H_") && DirWalk * hit_0.transform.position.x > DirWalk * transform.position.x)
            {
                PlayerStop();
            }
            else if (hit_0.collider.name.Contains("M_"))
            {
                // 전방에 듀얼 발생시 정지
                PlayerStop();
                // The first contact with a monster engages it. This starts the attack chain, shows
                // the HP bar and moves the shared HPLabel above this hero. Later contacts while
                // engaged only keep the hero stopped.
                if (StateFront == 0)
                {
                    StateFront = 1;

                    StateBaseAttack = 0;
                    AttackAni();


                    transform.GetChild(0).transform.GetChild(0).renderer.enabled = true;
                    transform.GetChild(0).transform.GetChild(1).renderer.enabled = true;
                    PlayerHPLabel.GetComponent<SpriteText>().Text = PlayerHp.ToString("#,##0");
                    PlayerHPLabel.GetComponent<SpriteText>().enabled = true;
                    // Places the label 0.1 units behind the hero's facing side and 0.172 units
                    // above it.
                    PlayerHPLabel.transform.position = new Vector3(transform.position.x - DirWalk * 0.1f, transform.position.y + 0.172f, transform.position.z);
                }
            }
        }
        else
        {
            // With nothing ahead, the hero resumes walking only while
            // PlayerControl.StateMakingPlayer is 1. Otherwise it keeps its current velocity.
            if (GameObject.Find("GM").GetComponent<PlayerControl>().StateMakingPlayer == 1)
            {
                PlayerWalk();   
            }

        }

        // Edge checks run after movement on every pass and may stop movement, change floor or
        // start waiting for a floor change.
        CopyTrigger();

        StartCoroutine("PlayerRay");
    }

    /// <summary>
    /// Starts one normal attack only if no attack chain holds the lock. Calling it again while an
    /// attack runs does nothing.
    /// </summary>
    void AttackAni()
    {
        if (StateBaseAttack == 0)
        {
            StateBaseAttack = 1;
            StartCoroutine("StartAttackAni");
        }
    }

    /// <summary>
    /// Clears the "AttackChk" animator flag that the attack coroutines set.
    /// </summary>
    void AttackEnd()
    {
        animator.SetBool("AttackChk", false);
    }

    /// <summary>
    /// One normal attack: wait 0.25 s, raise the animation flag, and cast 0.1 units ahead for a
    /// monster. It then rolls miss, then crit, deals damage, waits 0.2 s and re-arms, so attacks
    /// repeat about every 0.45 s.
    /// </summary>
    IEnumerator StartAttackAni()
    {
        
        yield return new WaitForSeconds(0.25f);

        animator.SetBool("AttackChk", true);

        attackRayOrigin = transform.position;
        attackRayDirection = transform.TransformDirection(new Vector3(1 * DirWalk, 0, 0));

        if (Physics.Raycast(attackRayOrigin, attackRayDirection, out hit_1, 0.1f))
        {
            if (hit_1.collider.name.Contains("M_"))
            {
                // 전방에 듀얼 발생시 정지
				PlayerStop ();

				// Hit roll: with PlayerMiss 5, only rolls of 51 to 999 hit. Every other roll takes
				// the miss branch, which shows the miss effect and deals no damage.
				if (Random.Range (0, 1000) > PlayerMiss * 10) {


					if (Random.Range (0, 1000) < PlayerCriPro * 10) {

						GameObject.Find ("PlayerCriEffect").SendMessage ("CriEffectStart");

						// Crit damage is PlayerDamage * PlayerCriDamage minus up to that same
						// amount times NomalAttackRandomRange. For example, 100 * 1.5 with range
						// 0.1 lands between 135 and 150.
						int TempDamage = (int)Mathf.Ceil (PlayerDamage * PlayerCriDamage - Random.Range (0, PlayerDamage * PlayerCriDamage * NomalAttackRandomRange));

						// Normal attack damage is sent to the GM object rather than to the
						// collider that was hit.
						GameObject.Find ("GM").SendMessage ("MonsterDamaged", TempDamage);

						GameObject.Find ("PlayerAttackEffect").transform.position = new Vector3 (transform.position.x + 0.3f * DirWalk, transform.position.y + 0.1f, transform.position.z);
						GameObject.Find ("PlayerAttackEffect").SendMessage ("AttackEffectStart", name);

                        GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);
					
					}
					else
					{
						GameObject.Find("PlayerHitEffect").SendMessage("HitEffectStart");

						// Non-crit damage is PlayerDamage minus up to PlayerDamage *
						// NomalAttackRandomRange. For example, 100 with range 0.1 gives 90 to 100.
						int TempDamage = (int)Mathf.Ceil (PlayerDamage - Random.Range (0, PlayerDamage * NomalAttackRandomRange));

						GameObject.Find ("GM").SendMessage ("MonsterDamaged", TempDamage);

						GameObject.Find("PlayerAttackEffect").transform.position = new Vector3(transform.position.x + 0.3f * DirWalk, transform.position.y + 0.1f, transform.position.z);
						GameObject.Find("PlayerAttackEffect").SendMessage("AttackEffectStart", name);

                        GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);
					
					}
				}
				else
				{
					GameObject.Find("PlayerMissEffect").SendMessage("MissEffectStart");
					GameObject.Find("PlayerAttackEffect").transform.position = new Vector3(transform.position.x + 0.3f * DirWalk, transform.position.y + 0.1f, transform.position.z);
					GameObject.Find("PlayerAttackEffect").SendMessage("AttackEffectStart", name);
				}
				
			}
        }
        yield return new WaitForSeconds(0.2f);

        // Releasing the lock before calling AttackAni is required. Otherwise AttackAni sees 1 and
        // the chain stops.
        StateBaseAttack = 0;


        AttackAni();

        yield break;
    }

    /// <summary>
    /// Takes over from the normal attack. It keeps the lock at 1 so AttackAni cannot restart, stops
    /// the normal chain by name, and runs one skill hit.
    /// </summary>
    void SkillAni()
    {
        StateBaseAttack = 1;

        StopCoroutine("StartAttackAni");
        StartCoroutine("StartSkillAni");
    }

    /// <summary>
    /// One skill hit with a 0.4 unit reach. The visual effect is keyed by name plus combo step, so
    /// hero 3 at step 2 sends "H_32". Damage is sent to the monster hit by the ray, and the step
    /// advances whether or not anything was hit.
    /// </summary>
    IEnumerator StartSkillAni()
    {
        animator.SetBool("AttackChk", true);

        // Offsets the motion effect ahead of the hero by a per-hero distance, mirrored by DirWalk,
        // and 0.3 units up.
        if (name == "H_7")
        {
            GameObject.Find("PlayerMotionEffect").transform.position = new Vector3(transform.position.x + 0.22f * DirWalk, transform.position.y + 0.3f, transform.position.z);
        }
        else if (name == "H_3")
        {
            GameObject.Find("PlayerMotionEffect").transform.position = new Vector3(transform.position.x + 0.35f * DirWalk, transform.position.y + 0.3f, transform.position.z);
        }
        else if (name == "H_6")
        {
            GameObject.Find("PlayerMotionEffect").transform.position = new Vector3(transform.position.x + 0.45f * DirWalk, transform.position.y + 0.3f, transform.position.z);
        }
        else
        {
            GameObject.Find("PlayerMotionEffect").transform.position = new Vector3(transform.position.x + 0.22f * DirWalk, transform.position.y + 0.3f, transform.position.z);
        }
        

        GameObject.Find("PlayerMotionEffect").SendMessage("MotionEffectStart", name + SkillContinue.ToString());


        attackRayOrigin = transform.position;
        attackRayDirection = transform.TransformDirection(new Vector3(1 * DirWalk, 0, 0));

        if (Physics.Raycast(attackRayOrigin, attackRayDirection, out hit_1, 0.4f))
        {
            if (hit_1.collider.name.Contains("M_"))
            {
                // 전방에 듀얼 발생시 정지
                PlayerStop();

				// Uses the same miss and crit rolls as the normal attack, but the random spread
				// comes from ComboAttackRandomRange.
				if (Random.Range (0, 1000) > PlayerMiss * 10) {
			
					if (Random.Range (0, 1000) < PlayerCriPro * 10) {

						GameObject.Find ("PlayerCriEffect").SendMessage ("CriEffectStart");

						// Step multipliers are 1.0, 1.3, 1.6, 1.9 and 2.2, that is 1 + 0.3 * (step
						// - 1). For example, a crit at step 3 with damage 100 and crit 1.5 gives
						// up to 240.
						if (SkillContinue == 1) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * PlayerCriDamage * 1f - Random.Range (0, PlayerDamage * PlayerCriDamage * 1f * ComboAttackRandomRange));

							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);

                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);

						} else if (SkillContinue == 2) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * PlayerCriDamage * 1.3f - Random.Range (0, PlayerDamage * PlayerCriDamage * 1.3f * ComboAttackRandomRange));
							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);
                        
                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);

						} else if (SkillContinue == 3) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * PlayerCriDamage * 1.6f - Random.Range (0, PlayerDamage * PlayerCriDamage * 1.6f * ComboAttackRandomRange));

							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);
                        
                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);

						} else if (SkillContinue == 4) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * PlayerCriDamage * 1.9f - Random.Range (0, PlayerDamage * PlayerCriDamage * 1.9f * ComboAttackRandomRange));

							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);

                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);

						} else if (SkillContinue == 5) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * PlayerCriDamage * 2.2f -Random.Range (0, PlayerDamage * PlayerCriDamage * 2.2f * ComboAttackRandomRange));
							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);
                        
                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);

						}

						GameObject.Find ("PlayerAttackEffect").transform.position = new Vector3 (transform.position.x + 0.22f * DirWalk, transform.position.y + 0.1f, transform.position.z);
						GameObject.Find ("PlayerAttackEffect").SendMessage ("AttackEffectStart", name);

					
					} 
					else
					{
						GameObject.Find ("PlayerHitEffect").SendMessage ("HitEffectStart");

						if (SkillContinue == 1) {

							// Non-crit steps use the same ladder without the crit factor. For
							// example, step 5 with damage 100 gives up to 220.
							int TempDamage = (int)Mathf.Ceil (PlayerDamage * 1f - Random.Range (0, PlayerDamage * 1f *ComboAttackRandomRange));

							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);

                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);

						} else if (SkillContinue == 2) {
							int TempDamage = (int)Mathf.Ceil (PlayerDamage * 1.3f - Random.Range (0, PlayerDamage * 1.3f * ComboAttackRandomRange));

							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);

                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);
						} else if (SkillContinue == 3) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * 1.6f - Random.Range (0, PlayerDamage * 1.6f * ComboAttackRandomRange));

							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);

                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);
						} else if (SkillContinue == 4) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * 1.9f - Random.Range (0, PlayerDamage * 1.9f * ComboAttackRandomRange));

							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);

                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);
						} else if (SkillContinue == 5) {

							int TempDamage = (int)Mathf.Ceil (PlayerDamage * 2.2f - Random.Range (0, PlayerDamage * 2.2f * ComboAttackRandomRange));
							hit_1.collider.SendMessage ("MonsterDamaged", TempDamage);

                            GameObject.Find("MonsterDamageLabel").SendMessage("MonsterDamageLabelEffectStart", TempDamage);
						}

						GameObject.Find ("PlayerAttackEffect").transform.position = new Vector3 (transform.position.x + 0.22f * DirWalk, transform.position.y + 0.1f, transform.position.z);

						GameObject.Find ("PlayerAttackEffect").SendMessage ("AttackEffectStart", name);


					}
				}
				else
				{
					GameObject.Find("PlayerMissEffect").SendMessage("MissEffectStart");
					GameObject.Find("PlayerAttackEffect").transform.position = new Vector3(transform.position.x + 0.22f * DirWalk, transform.position.y + 0.1f, transform.position.z);
					GameObject.Find("PlayerAttackEffect").SendMessage("AttackEffectStart", name);
					// Set to 0 so the increment below restarts the combo at step 1 after a miss.
					SkillContinue = 0;
				}
            }
        }


        // Steps wrap from 5 back to 1, so a sixth consecutive skill starts the ladder again.
        SkillContinue++;
        if (SkillContinue > 5)
        {
            SkillContinue = 1;
        }


        // The skill holds the lock for 2.2 s before releasing it and resuming normal attacks.
        yield return new WaitForSeconds(1F + 1.2F);


        StateBaseAttack = 0;
        AttackAni();

        

        yield break;
    }


    /// <summary>
    /// Stops the normal chain and starts the special attack under the same lock. Unlike SkillAni,
    /// it does not stop a running skill.
    /// </summary>
    void SpecialAni()
    {
        StopCoroutine("StartAttackAni");

        StateBaseAttack = 1;
        StartCoroutine("StartSpecialAni");
    }

    /// <summary>
    /// Special attack: positions per-hero effects and checks for a monster within a per-hero reach.
    /// It then hits several living monsters chosen by floor, waits 2.2 s and resumes normal
    /// attacks.
    /// </summary>
    IEnumerator StartSpecialAni()
    {
        animator.SetBool("AttackChk", true);


        // H_6 places three effects and H_7 places five, spaced along the walking direction. Every
        // other hero uses one effect at its own offset.
        if (name == "H_6")
        {
            GameObject.Find("PlayerSpecialEffect").transform.position = new Vector3(transform.position.x + 0.25f * DirWalk, transform.position.y + 0.5f, transform.position.z);

            GameObject.Find("PlayerSpecialEffect2").transform.position = new Vector3(transform.position.x + 0.55f * DirWalk, transform.position.y + 0.5f, transform.position.z);
            GameObject.Find("PlayerSpecialEffect3").transform.position = new Vector3(transform.position.x + 0.85f * DirWalk, transform.position.y + 0.5f, transform.position.z);

            GameObject.Find("PlayerSpecialEffect").SendMessage("SkillEffectStart", name);
            GameObject.Find("PlayerSpecialEffect2").SendMessage("SkillEffectStart", name);
            GameObject.Find("PlayerSpecialEffect3").SendMessage("SkillEffectStart", name);
        }
        else if (name == "H_7")
        {
            GameObject.Find("PlayerSpecialEffect").transform.position = new Vector3(transform.position.x + 0.25f * DirWalk, transform.position.y + 0.5f, transform.position.z);

            GameObject.Find("PlayerSpecialEffect2").transform.position = new Vector3(transform.position.x + 0.75f * DirWalk, transform.position.y + 0.35f, transform.position.z);
            GameObject.Find("PlayerSpecialEffect3").transform.position = new Vector3(transform.position.x + 1.25f * DirWalk, transform.position.y + 0.5f, transform.position.z);
            GameObject.Find("PlayerSpecialEffect4").transform.position = new Vector3(transform.position.x + 1.75f * DirWalk, transform.position.y + 0.35f, transform.position.z);
            GameObject.Find("PlayerSpecialEffect5").transform.position = new Vector3(transform.position.x + 2.25f * DirWalk, transform.position.y + 0.5f, transform.position.z);

            GameObject.Find("PlayerSpecialEffect").SendMessage("SkillEffectStart", name);
            GameObject.Find("PlayerSpecialEffect2").SendMessage("SkillEffectStart", name);
            GameObject.Find("PlayerSpecialEffect3").SendMessage("SkillEffectStart", name);
            GameObject.Find("PlayerSpecialEffect4").SendMessage("SkillEffectStart", name);
            GameObject.Find("PlayerSpecialEffect5").SendMessage("SkillEffectStart", name);
        }
        else if (name == "H_1")
        {
            GameObject.Find("PlayerSpecialEffect").transform.position = new Vector3(transform.position.x + 0.33f * DirWalk, transform.position.y + 0.31f, transform.position.z);
            GameObject.Find("PlayerSpecialEffect").SendMessage("SkillEffectStart", name);
        }
        else if (name == "H_4")
        {
            GameObject.Find("PlayerSpecialEffect").transform.position = new Vector3(transform.position.x + 0.33f * DirWalk, transform.position.y + 0.41f, transform.position.z);
            GameObject.Find("PlayerSpecialEffect").SendMessage("SkillEffectStart", name);
        }
        else
        {
            GameObject.Find("PlayerSpecialEffect").transform.position = new Vector3(transform.position.x + 0.25f * DirWalk, transform.position.y + 0.28f, transform.position.z);

            GameObject.Find("PlayerSpecialEffect").SendMessage("SkillEffectStart", name);
        }

        

        attackRayOrigin = transform.position;
        attackRayDirection = transform.TransformDirection(new Vector3(1 * DirWalk, 0, 0));
        // Reach is 0.1 * SpecialWidth: 0.7 units by default, 2.0 for H_6 and 2.5 for H_7.
        float SpecialWidth = 7f;
        if (name == "H_6")
        {
            SpecialWidth = 20f;
        }
        else if (name == "H_7")
        {
            SpecialWidth = 25f;
        }

        if (Physics.Raycast(attackRayOrigin, attackRayDirection, out hit_1, 0.1f*SpecialWidth))
        {
            if (hit_1.collider.name.Contains("M_"))
            {
                // 전방에 듀얼 발생시 정지
                PlayerStop();
                // Random.Range(0, 1000) with ints returns 0 to 999, so the damage branch runs
                // unless the roll is exactly 0, a 1 in 1000 chance. On a 0 the wide-miss branch
                // below runs instead.
                if (Random.Range(0, 1000) > 0)
                {
                    yield return new WaitForSeconds(0.1f);
                    // specialarr ends up holding every "MonsterTag" object sorted by descending
                    // MonsterMove.FloorNowIndex, so monsters on higher floors are hit first. Ties
                    // keep the order FindGameObjectsWithTag returned.
                    specialarr = GameObject.FindGameObjectsWithTag("MonsterTag").OrderBy(go => go.transform.position.x).ToArray();

                    specialarr = GameObject.FindGameObjectsWithTag("MonsterTag").OrderByDescending(go => go.GetComponent<MonsterMove>().FloorNowIndex).ToArray();

					GameObject.Find("PlayerAttackEffect").transform.position = new Vector3(transform.position.x + 0.22f * DirWalk, transform.position.y + 0.1f, transform.position.z);
					
					GameObject.Find("PlayerAttackEffect").SendMessage("AttackEffectStart", name);


					// Each hero branch walks the sorted list, counts only monsters with MonsterHp
					// above 0, and stops after its target limit. Each target gets its own damage
					// label, named "MonsterDamageLabel", then "MonsterDamageLabel1", and so on.
					if (name == "H_1")
					{
						int count=0;
						for(int i=0;i<specialarr.Length;i++){
							if(count>2){
								break;
							}
							if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

                                if (count == 0)
                                {
                                    // Special damage is PlayerDamage * PlayerSpecialDamage *
                                    // PlayerLevelUpDamage times a per-hero factor, minus up to
                                    // SkillAttackRandomRange of itself. H_1 uses a factor of 1 on
                                    // up to three targets.
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 1)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel1").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 2)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel2").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                count++;
							}
						}
					}
					else if(name == "H_2")
					{
						int count=0;
						for(int i=0;i<specialarr.Length;i++){
							if (count > 2)
                            {
									break;
                            }
							if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){


                                if (count == 0)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 1)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel1").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 2)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel2").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }

                                count++;
							}
						}
					}
					else if(name == "H_3")
					{
						int count=0;
						for(int i=0;i<specialarr.Length;i++){
							if(count>2){
								break;
							}
							if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){


                                if (count == 0)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 1)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel1").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 2)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 1 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 1 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel2").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                count++;
							}
						}
					}
					else if(name == "H_4")
					{
						int count=0;
						for(int i=0;i<specialarr.Length;i++){
							if(count>3){
								break;
							}
							if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

					
                                if (count == 0)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 1)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel1").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 2)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel2").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 3)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel3").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                count++;
							}
						}
					}
					else if(name == "H_5")
					{
						int count=0;
						for(int i=0;i<specialarr.Length;i++){
							if(count>3){
								break;
							}
							if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){


                                if (count == 0)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 1)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel1").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 2)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel2").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 3)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel3").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                count++;
							}
						}
					}
					else if(name == "H_6")
					{
                        Debug.Log("spe66666666");
						int count=0;
						for(int i=0;i<specialarr.Length;i++){
							if(count>4){
								break;
							}
							if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

                                Debug.Log("speZZZZZZZZZ");


                                if (count == 0)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 1)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel1").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 2)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel2").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 3)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel3").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                else if (count == 4)
                                {
                                    int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 3 * PlayerLevelUpDamage * SkillAttackRandomRange));
                                    specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                                    GameObject.Find("MonsterDamageLabel4").SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                                }
                                count++;
							}
						}
					}
					else if(name == "H_7")
					{
						for (int i = 0; i < specialarr.Length; i++)
                        {

	                        int TempDamage = (int)Mathf.Ceil(PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage - Random.Range(0, PlayerDamage * PlayerSpecialDamage * 2 * PlayerLevelUpDamage * SkillAttackRandomRange));

                            specialarr[i].SendMessage("MonsterSpecialDamaged", TempDamage);
                            if (i < 11) {
                                GameObject.Find("MonsterDamageLabel" + (i > 0 ? i.ToString() : "")).SendMessage("MonsterSpecialDamageLabelEffectStart", TempDamage);
                            }
						}
					}
				}
				else
				{
					// Wide-miss branch: waits 0.2 s, rebuilds the same floor-sorted list, and
					// starts "WideMissEffectStart" on grandchild 2 of each chosen monster's first
					// child. No damage is dealt.
					yield return new WaitForSeconds(0.2f);

                    specialarr = GameObject.FindGameObjectsWithTag("MonsterTag").OrderBy(go => go.transform.position.x).ToArray();
                    specialarr = GameObject.FindGameObjectsWithTag("MonsterTag").OrderByDescending(go => go.GetComponent<MonsterMove>().FloorNowIndex).ToArray();

					if (name == "H_1")
					{
                        // Each hero needs a minimum number of monsters present and marks up to a
                        // limit of living ones. H_1 needs more than 1 and marks 1, H_2 needs more
                        // than 2 and marks 2, and H_3 needs more than 3 and marks 3.
                        if (specialarr.Length > 1)
                        {
                            int count = 0;
                            for (int i = 0; i < specialarr.Length; i++)
                            {
								if(count>0){
									break;
								}
                                if (specialarr[i].GetComponent<MonsterMove>().MonsterHp > 0)
                                {

	                                if (count == 0)
		                            {
			                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            count++;
                                }
                            }
                        }
					}
					else if(name == "H_2")
					{
						if(specialarr.Length>2){
							int count=0;
							for(int i=0;i<specialarr.Length;i++){
								if(count>1){
									break;
								}
								if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

	                                if (count == 0)
		                            {
			                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            else if (count == 1)
	                                {
		                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            count++;
								}
							}
						}
					}
					else if(name == "H_3")
					{
						if(specialarr.Length>3){
							int count=0;
							for(int i=0;i<specialarr.Length;i++){
								if(count>2){
									break;
								}
								if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

									if (count == 0)
		                            {
			                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            else if (count == 1)
	                                {
		                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            else if (count == 2)
		                            {
			                          specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            
	                                count++;
	                                
								}
							}
						}
					}
					else if(name == "H_4")
					{
						// H_4 needs more than one monster and marks one. H_5 needs more than two
						// but still marks one, because the loop breaks once count passes 0.
						if(specialarr.Length>1){
							int count=0;
							for(int i=0;i<specialarr.Length;i++){
								if(count>0){
									break;
								}
								if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

									if (count == 0)
		                            {
			                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
	                                count++;
								}
							}
						}
					}
					else if(name == "H_5")
					{
						if(specialarr.Length>2){
							int count=0;
							for(int i=0;i<specialarr.Length;i++){
								if(count>0){
									break;
								}
								if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

	                                if (count == 0)
		                            {
			                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            else if (count == 1)
	                                {
		                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            count++;
								}
							}
						}
					}
					else if(name == "H_6")
					{
						// H_6 needs more than five monsters and marks up to five living ones. H_7
						// marks every monster in the list regardless of HP.
						if(specialarr.Length>5){
							int count=0;
							for(int i=0;i<specialarr.Length;i++){
								if(count>4){
									break;
								}
								if(specialarr[i].GetComponent<MonsterMove>().MonsterHp>0){

	                                if (count == 0)
		                            {
			                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            else if (count == 1)
	                                {
		                            specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            else if (count == 2)
		                            {
			                          specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                             else if (count == 3)
		                            {
			                          specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            else if (count == 4)
		                            {
			                          specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
		                            }
		                            
		                                    count++;
								}
							}
						}
					}
					else if(name == "H_7")
					{
                        if (specialarr.Length > 0)
                        {
                            for (int i = 0; i < specialarr.Length; i++)
                            {
                                specialarr[i].transform.GetChild(0).transform.GetChild(2).SendMessage("WideMissEffectStart");
                                Debug.Log("KILLLLL");
                            }
                        }
					}
				}
            }

        }


        // Like the skill, the special holds the lock for 2.2 s before the normal attack chain
        // resumes.
        yield return new WaitForSeconds(1.2F + 1F);


        StateBaseAttack = 0;

        AttackAni();

        yield break;
    }


    /// <summary>
    /// Death sequence: retags the hero, notifies the GM and sound manager, hides the HP display,
    /// releases one engaged monster, and disables collisions. It then knocks the body back under
    /// gravity and destroys it after one second.
    /// </summary>
    IEnumerator DestoryMe()
    {
		tag = "PlayerDie";
		GameObject.Find ("GM").SendMessage ("NowPlayerNumber");
        GameObject.Find("SoundManager").SendMessage("SoundPlay", "HeroDie");
		transform.GetChild(0).transform.GetChild(0).renderer.enabled = false;
		transform.GetChild(0).transform.GetChild(1).renderer.enabled = false;
		GameObject.Find("HPLabel").GetComponent<SpriteText>().enabled = false;

        gos = GameObject.FindGameObjectsWithTag("MonsterTag");
        // Releases only the first monster found with StateFront 1, and stops its attack chain by
        // name.
        foreach (GameObject go in gos)
        {
            if (go.GetComponent<MonsterMove>().StateFront == 1)
            {
                go.GetComponent<MonsterMove>().StateFront = 0;
                go.GetComponent<MonsterMove>().StopCoroutine("StartAttackAni");
                break;
            }
        }

		StateFront = 0;
		PlayerStopRay ();
        StateFront = 0;

		// Disabling the collider keeps the dying hero out of other objects' raycasts and
		// collisions during the one-second fall.
		GetComponent<Collider>().enabled = false;
		GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
		GetComponent<Rigidbody>().useGravity = true;

		// The push direction is mostly upward with a slight backward lean. For example, pushHeight
		// 100 gives (-0.01 * DirWalk, 0.1), which normalizes to about (-0.0995 * DirWalk, 0.995)
		// before scaling by pushForce. A separate upward impulse of pushHeight follows, and
		// VelocityChange ignores mass.
		Vector3 pushDir = new Vector3(1f, 0, 0);
		pushDir.x = 0.01f*DirWalk*-1;
		pushDir.y = pushHeight*0.001f;
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().AddForce(pushDir.normalized * pushForce, ForceMode.VelocityChange);
        GetComponent<Rigidbody>().AddForce(Vector3.up * pushHeight, ForceMode.VelocityChange);

        StateDie = true;
        // StateDie is set before the GM's "PassiveCheck" message is sent.
        GameObject.Find("GM").SendMessage("PassiveCheck");

        yield return new WaitForSeconds(1f);

        Destroy(gameObject);
		yield break;
    }

    /// <summary>
    /// Removes the hero at once, with no death effects, messages or delay. Start calls it when
    /// PlayerHp is below 0 at that point.
    /// </summary>
    void DestoryMe2()
    {
        transform.GetChild(0).transform.GetChild(0).renderer.enabled = false;
        transform.GetChild(0).transform.GetChild(1).renderer.enabled = false;
        animator.enabled = false;
        Destroy(gameObject);

    }


    /// <summary>
    /// Floor-edge handling, called from every PlayerRay pass. Odd floors check the right edge
    /// (PlayerRight x - 0.6) and even floors check the left edge (PlayerLeft x + 0.6). Each edge is
    /// latched so it fires once per pass.
    /// </summary>
    void CopyTrigger()
    {
        if (FloorNowIndex % 2 == 1 && !RightSwitch)
        {
            if (transform.position.x > GameObject.Find("PlayerRight").transform.position.x - 0.6f)
            {
				StopCoroutine("PlayerRay");
				PlayerStop();
				RightSwitch = true;
				LeftSwitch = false;

                // On the floor being fought, the hero moves up at once. It is placed 0.3 beyond
                // the edge and 0.6 higher, its floor and direction are flipped, all attack chains
                // stop and their state resets, and the GM is told the floor is clear.
                if (FloorNowIndex == GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex)
                {
                    FloorNowIndex++;
                    StopCoroutine("PlayerRay");
                    PlayerStop();
                    transform.position = new Vector3(GameObject.Find("PlayerRight").transform.position.x + 0.3f, transform.position.y + 0.6f, transform.position.z);
                    GameObject.Find("GM").SendMessage("PlayerFloorClear");

                    DirWalk = DirWalk * -1;
                    transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
                    

                    StopCoroutine("StartSkillAni");
                    StopCoroutine("StartSpecialAni");

                    StopCoroutine("StartAttackAni");
                    StateBaseAttack = 0;
                    StateFront = 0;
                    // Clearing MonsterControl.StateLosePlayer happens together with the floor
                    // advance.
                    GameObject.Find("GM").GetComponent<MonsterControl>().StateLosePlayer = false;

                }
                else
                {
                    // On any other floor, the hero stops and polls until the fight floor changes,
                    // via CheckUpFloor and the GM's "CheckUp" handling.
                    StateCanUp = 1;

                    PlayerStopRay();
                    PlayerStop();
                    StartCoroutine("CheckUpFloor");

                }

                // Returning here skips the left-edge check in the same pass, because the latches
                // were just changed.
                return;
            }
        }
        if (FloorNowIndex % 2 == 0 && !LeftSwitch)
        {
            if (transform.position.x < GameObject.Find("PlayerLeft").transform.position.x + 0.6f)
            {

				StopCoroutine("PlayerRay");

				RightSwitch = false;
				LeftSwitch = true;

				PlayerStop();
                if (FloorNowIndex == GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex)
                {

                    FloorNowIndex++;
                    StopCoroutine("PlayerRay");
                    PlayerStop();
                    transform.position = new Vector3(GameObject.Find("PlayerLeft").transform.position.x - 0.3f, transform.position.y + 0.6f, transform.position.z);
                    GameObject.Find("GM").SendMessage("PlayerFloorClear");

                    DirWalk = DirWalk * -1;
                    transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);

					
					StopCoroutine ("StartSkillAni");
                    StopCoroutine("StartSpecialAni");

					StopCoroutine("StartAttackAni");
                    StateBaseAttack = 0;
                    StateFront = 0;
                    GameObject.Find("GM").GetComponent<MonsterControl>().StateLosePlayer = false;

                }

                else
                {
                    StateCanUp = 1;

                    PlayerStopRay();
                    PlayerStop();
                    StartCoroutine("CheckUpFloor");
                }

                
            }
        }
    }

    /// <summary>
    /// Polls every 0.2 s. While this hero's floor differs from PlayerControl.FightNowIndex and
    /// StateMakingPlayer is 1, it keeps the hero stopped, sends "CheckUp" to the GM and reschedules
    /// itself. Otherwise the chain ends without restarting movement.
    /// </summary>
    IEnumerator CheckUpFloor()
    {

        yield return new WaitForSeconds(0.2f);
        if (GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex != FloorNowIndex)
        {
            if (GameObject.Find("GM").GetComponent<PlayerControl>().StateMakingPlayer == 1)
            {
                PlayerStopRay();
                PlayerStop();
                GameObject.Find("GM").SendMessage("CheckUp");

                StartCoroutine("CheckUpFloor");
            }
        }
    }

    /// <summary>
    /// Clears the waiting flag and stops the polling chain by name.
    /// </summary>
    void StopCheckUpFloor()
    {
        StateCanUp = 0;
        StopCoroutine("CheckUpFloor");
    }

    /// <summary>
    /// Clears the waiting flag and restarts the polling chain.
    /// </summary>
    void StartCheckUpFloor()
    {
        StateCanUp = 0;

        StartCoroutine("CheckUpFloor");
    }

    /// <summary>
    /// Moves the hero up one floor at the opposite edge, at height 0.12. Direction is set to match
    /// the new floor's parity: floor 3 places it at PlayerRight walking left on floor 4. Polling
    /// then stops and the movement loop restarts.
    /// </summary>
    void NowUp()
    {
       
        if (FloorNowIndex % 2 == 1)
        {
            transform.position = new Vector3(GameObject.Find("PlayerRight").transform.position.x, 0.12f, transform.position.z );
            DirWalk = -1;

            FloorNowIndex++;
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
        else if (FloorNowIndex % 2 == 0)
        {
            transform.position = new Vector3(GameObject.Find("PlayerLeft").transform.position.x, 0.12f, transform.position.z );
            DirWalk = 1;
            FloorNowIndex++;
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
        // Waiting ends here, because the hero is now on a new floor with the movement loop running
        // again.
        StateCanUp = 0;
        StopCoroutine("CheckUpFloor");

        StartCoroutine("PlayerRay");
    }

}

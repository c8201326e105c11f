/*
 * Drives one enemy through a fight: it walks along x, stops behind other monsters, fights heroes,
 * takes damage and dies with a money drop. Start sets its facing and scales its stats, then starts
 * MonsterRay. MonsterRay restarts itself every physics step to probe ahead, and it hands off to
 * StartAttackAni, which repeats itself every 0.2 seconds. The damage coroutines lower MonsterHp,
 * redraw the HP bar and start DestoryMe once it falls below 1. StateFront, StateBaseAttack and
 * MonsterHp are shared by these coroutines, and reaching the far player marker reports a floor
 * clear or ends the game.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterMove : MonoBehaviour
{
    public int MonsterHp;
    public int MonsterPullHp;
    /// <summary>
    /// Full HP after the stage scaling in Start; MonsterHPPassive rescales from this so repeated
    /// calls do not compound.
    /// </summary>
    int SavePullHP;
    /// <summary>
    /// Damage after stage scaling; MonsterAttackPassive always rescales from this baseline.
    /// </summary>
    int SavePullDamage;
    public int MonsterDamage;
    /// <summary>
    /// 0 while free, set to 1 when a hero is met in front, and cleared by DestoryMe; it stops
    /// MonsterRay from restarting the attack on every physics step.
    /// </summary>
    public int StateFront;
    public float pushHeight;
    public float pushForce;
    public int DropMoney;
    /// <summary>
    /// Velocity x is -DirWalk * TestWalkSpeed, so 1 moves toward negative x and -1 toward positive
    /// x.
    /// </summary>
    public int DirWalk = 1;
    RaycastHit hit_0;
    /// <summary>
    /// Parity picks the ray direction and the win marker: even floors probe local +x, odd floors
    /// probe local -x.
    /// </summary>
    public int FloorNowIndex = 1;
    /// <summary>
    /// Gate for AttackAni: 1 while a StartAttackAni is pending, so only one attack loop runs at a
    /// time.
    /// </summary>
    public int StateBaseAttack;
    GameObject AniReplace;
    public bool StateDie;
    GameObject[] gos;
    public float TestWalkSpeed = 1.0f;
    public float MonsterHPMinus;
    public float MonsterAttackMinus;
    public GameObject MonsterHpLabel;
    public int MonsterMiss;
    public int AvoidPlusPercent;
    /// <summary>
    /// Avoid bonus currently included in MonsterMiss, kept so ArrangeMiss can swap it out.
    /// </summary>
    public float PreviousAvoidPlusPercent;

    void Start()
    {
        // An odd fight index keeps the prefab's facing; an even one mirrors the whole object and
        // then mirrors children 3 and 4 again, so their net scale is unchanged.
        if ((GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex % 2 == 1))
        {
            DirWalk = 1;
        }
        else
        {
            DirWalk = -1;
            transform.localScale = new Vector3(gameObject.transform.localScale.x * -1, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
            transform.GetChild(0).GetChild(3).transform.localScale = new Vector3(transform.GetChild(0).GetChild(3).transform.localScale.x * -1, transform.GetChild(0).GetChild(3).transform.localScale.y, transform.GetChild(0).GetChild(3).transform.localScale.z);
            transform.GetChild(0).GetChild(4).transform.localScale = new Vector3(transform.GetChild(0).GetChild(4).transform.localScale.x * -1, transform.GetChild(0).GetChild(4).transform.localScale.y, transform.GetChild(0).GetChild(4).transform.localScale.z);
        }

        MonsterWalk();
        MonsterStartRay();

        // From fight 26 on, each stat is multiplied by ratio*k + plus*k, where k is
        // Ceil(FightNowIndex / 26). A stat already at or above 1,900,000,000 is left unscaled.
        if (GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex > 25)
        {
            if (MonsterPullHp < 1900000000)
            {
                MonsterPullHp = (int)(Mathf.Ceil(MonsterPullHp * ((GameObject.Find("GM").GetComponent<MonsterControl>().HpUpRatio * Mathf.Ceil(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex / 26)) + GameObject.Find("GM").GetComponent<MonsterControl>().HpUpPlus * Mathf.Ceil(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex / 26))));
            }

            if (MonsterDamage < 1900000000)
            {
                MonsterDamage = (int)(Mathf.Ceil(MonsterDamage * ((GameObject.Find("GM").GetComponent<MonsterControl>().DamageUpRatio * Mathf.Ceil(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex / 26)) + GameObject.Find("GM").GetComponent<MonsterControl>().DamageUpPlus * Mathf.Ceil(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex / 26))));
            }

            if (DropMoney < 1900000000)
            {
                DropMoney = (int)(Mathf.Ceil(DropMoney * ((GameObject.Find("GM").GetComponent<MonsterControl>().DropMoneyRatio * Mathf.Ceil(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex / 26)) + GameObject.Find("GM").GetComponent<MonsterControl>().DropMoneyPlus * Mathf.Ceil(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex / 26))));
            }
        }
        // Current HP starts full, and both baselines are captured only after the scaling above.
        MonsterHp = MonsterPullHp;
        SavePullHP = MonsterPullHp;
        SavePullDamage = MonsterDamage;
        StateBaseAttack = 0;
        // Only a negative HP removes the monster at once; zero still spawns.
        if (MonsterHp < 0)
        {
            DestoryMe2();
        }
        // The HP bar fill and background stay hidden until a hero is engaged in MonsterRay.
        transform.GetChild(0).transform.GetChild(0).renderer.enabled = false;
        transform.GetChild(0).transform.GetChild(1).renderer.enabled = false;
        MonsterHpLabel = GameObject.Find("MonsterHPLabel");

        // Applies the current avoid bonus once at spawn; later calls replace it rather than add to
        // it.
        ArrangeMiss(GameObject.Find("GM").GetComponent<ArrangePlus>().AvoidPlusPercent);
    }

    public void ArrangeMiss(int PlusMiss)
    {
        // Removes the old bonus before adding the new one. For example, with MonsterMiss 50 and
        // bonus 20 the result is 70; a later bonus of 30 gives 70 - 20 + 30 = 80.
        MonsterMiss = (int)(MonsterMiss - PreviousAvoidPlusPercent);
        PreviousAvoidPlusPercent = PlusMiss;
        MonsterMiss = (int)(MonsterMiss + PreviousAvoidPlusPercent);
    }

    public void MonsterHPPassive(float InputMinus)
    {
        // Only applies while the monster is unhurt, so a damaged monster keeps its current HP.
        if (MonsterPullHp == MonsterHp)
        {
            // InputMinus is in thousandths. For example, SavePullHP 1000 with InputMinus 150 gives
            // Ceil(1000 * 0.85) = 850, and that becomes both max and current HP.
            MonsterPullHp = (int)Mathf.Ceil(SavePullHP * ((1000f - InputMinus) / 1000f));
            MonsterHp = MonsterPullHp;
        }
    }

    public void MonsterAttackPassive(float InputMinus)
    {
        MonsterDamage = (int)Mathf.Ceil(SavePullDamage * ((1000f - InputMinus) / 1000f));
    }

    IEnumerator MonsterRay()
    {
        // Waiting for a fixed update, plus the self restart at the end, makes this probe run once
        // per physics step until MonsterStopRay.
        yield return new WaitForFixedUpdate();
        float ray_range = 1f;
        if (FloorNowIndex % 2 == 0)
        {
            Vector3 ray_position = transform.position;
            Vector3 ray_direction = transform.TransformDirection(1, 0, 0);
            if (transform.name == "M_S05")
            {
                // This monster gets a 0.2 ray instead of 0.1, so it stops twice as far from what
                // is ahead.
                ray_range = 2f;
            }
            if (Physics.Raycast(ray_position, ray_direction, out hit_0, 0.1f * ray_range))
            {
                // Another monster only blocks if it is further along in the walk direction; one
                // behind does not.
                if (hit_0.collider.name.Contains("M_") && hit_0.transform.position.x > transform.position.x)
                {
                    MonsterStop();
                }
                else if (hit_0.collider.name.Contains("H_"))
                {
                    // On even floors the monster stops on any hero contact; the attack setup below
                    // runs only on the first contact, while StateFront is 0.
                    MonsterStop();
                    if (StateFront == 0)
                    {
                        StateFront = 1;

                        StateBaseAttack = 0;

                        // Below 10% HP the fill is hidden rather than drawn as a sliver.
                        if (((float)MonsterHp / (float)MonsterPullHp) < 0.1f)
                        {
                            transform.GetChild(0).transform.GetChild(0).transform.renderer.enabled = false;
                        }
                        else
                        {
                            transform.GetChild(0).transform.GetChild(0).renderer.enabled = true;
                        }

                        transform.GetChild(0).transform.GetChild(1).renderer.enabled = true;
                        MonsterHpLabel.GetComponent<SpriteText>().Text = MonsterHp.ToString("#,##0");
                        MonsterHpLabel.GetComponent<SpriteText>().enabled = true;
                        MonsterHpLabel.renderer.enabled = true;

                        AttackAni();
                    }
                }
            }
            else
            {
                // Nothing in range, so walking resumes; this also restarts movement after a
                // blocking monster moves on.
                MonsterWalk();
            }
        }
        else if (FloorNowIndex % 2 == 1)
        {
            Vector3 ray_position = transform.position;
            Vector3 ray_direction = transform.TransformDirection(-1, 0, 0);
            if (transform.name == "M_S05")
            {
                ray_range = 2f;
            }

            if (Physics.Raycast(ray_position, ray_direction, out hit_0, 0.1f * ray_range))
            {
                if (hit_0.collider.name.Contains("M_") && hit_0.transform.position.x < transform.position.x)
                {
                    MonsterStop();
                }
                else if (hit_0.collider.name.Contains("H_"))
                {
                    if (StateFront == 0)
                    {
                        StateFront = 1;
                        StateBaseAttack = 0;

                        // On odd floors the stop happens only inside the first-contact branch,
                        // unlike the even-floor branch.
                        MonsterStop();

                        if (((float)MonsterHp / (float)MonsterPullHp) < 0.1f)
                        {
                            transform.GetChild(0).transform.GetChild(0).transform.renderer.enabled = false;
                        }
                        else
                        {
                            transform.GetChild(0).transform.GetChild(0).renderer.enabled = true;
                        }

                        transform.GetChild(0).transform.GetChild(1).renderer.enabled = true;

                        MonsterHpLabel.GetComponent<SpriteText>().Text = MonsterHp.ToString("#,##0");
                        MonsterHpLabel.GetComponent<SpriteText>().enabled = true;
                        MonsterHpLabel.renderer.enabled = true;

                        AttackAni();
                    }
                }
            }
            else
            {
                MonsterWalk();
            }
        }
        // Runs on every probe, so the floor clear message repeats each step while the monster
        // stays past the marker.
        CopyTrigger();
        // Started by name so that MonsterStopRay's StopCoroutine("MonsterRay") can end the loop.
        StartCoroutine("MonsterRay");
    }

    void MonsterStopRay()
    {
        StopCoroutine("MonsterRay");
    }

    void MonsterStartRay()
    {
        StartCoroutine("MonsterRay");
    }

    void AttackAni()
    {
        // A second call while an attack is pending is ignored.
        if (StateBaseAttack == 0)
        {
            StateBaseAttack = 1;
            StartCoroutine("StartAttackAni");
        }
    }

    IEnumerator StartAttackAni()
    {
        yield return new WaitForSeconds(0.2f);

        if (MonsterHp > 0)
        {
            // Range(0, 1000) gives 0 to 999, and a roll at or below MonsterMiss misses. For
            // example, MonsterMiss 100 misses on 101 of 1000 rolls.
            if (UnityEngine.Random.Range(0, 1000) > MonsterMiss)
            {
                gos = GameObject.FindGameObjectsWithTag("PlayerTag");
                foreach (GameObject go in gos)
                {
                    // Only the first hero found with StateFront 1 is hit. If none is found, the
                    // loop ends and StateBaseAttack stays 1 until MonsterRay resets it on a new
                    // contact.
                    if (go.GetComponent<PlayerMove>().StateFront == 1)
                    {

                        // Damage is cut by a random 0 to 20% and truncated. For example,
                        // MonsterDamage 100 deals 80 to 100.
                        go.SendMessage("PlayerDamaged", (int)(MonsterDamage - UnityEngine.Random.Range(0f, (MonsterDamage * 0.2f))));

                        GameObject.Find("MonsterAttackEffect").transform.position = new Vector3(transform.position.x + 0.3f * DirWalk * -1, transform.position.y + 0.1f, transform.position.z);

                        GameObject.Find("MonsterAttackEffect").SendMessage("MonsterAttackEffectStart");
                        // Clearing the gate and calling AttackAni schedules the next swing 0.2
                        // seconds later, so attacks repeat while a front hero exists and this
                        // monster lives.
                        StateBaseAttack = 0;
                        AttackAni();
                        break;
                    }
                }
            }
            else
            {
                GameObject.Find("MonsterAttackEffect").transform.position = new Vector3(transform.position.x + 0.3f * DirWalk * -1, transform.position.y + 0.1f, transform.position.z);
                GameObject.Find("MonsterAttackEffect").SendMessage("MonsterAttackEffectStart");

                GameObject.Find("MonsterMissEffect").SendMessage("MissEffectStart");
                GameObject.Find("MonsterMissObj").transform.position = new Vector3(transform.position.x + 0.3f * DirWalk * -1, transform.position.y + 0.1f, transform.position.z);
                // A miss also reschedules, so misses do not break the attack loop.
                StateBaseAttack = 0;
                AttackAni();
            }
        }
    }

    void MonsterWalk()
    {
        rigidbody.velocity = new Vector3(-1 * DirWalk * TestWalkSpeed, 0, 0);
    }

    void MonsterStop()
    {
        rigidbody.velocity = new Vector3(0, 0, 0);
    }

    IEnumerator MonsterDamaged(int InputDamage)
    {
        GameObject.Find("MonsterHPLabel").GetComponent<SpriteText>().enabled = true;

        // HP is checked after the delay, so hits that arrive after death do nothing.
        yield return new WaitForSeconds(0.2f);

        if (MonsterHp > 0)
        {
            MonsterHp = MonsterHp - InputDamage;

            if (MonsterHp < 1)
            {
                // At zero the fill is collapsed to width 0 before the death sequence starts.
                transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(0, transform.GetChild(0).transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.GetChild(0).transform.localScale.z);
                StartCoroutine("DestoryMe");
            }
            else if (MonsterHp > 0)
            {
                if (((float)MonsterHp / (float)MonsterPullHp) < 0.1f)
                {
                    transform.GetChild(0).transform.GetChild(0).transform.renderer.enabled = false;
                }
                else
                {
                    // The fill width is the background width times the HP fraction. For example,
                    // 300 of 1000 HP on a background of width 2 gives 0.6.
                    transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(transform.GetChild(0).transform.GetChild(1).transform.localScale.x * ((float)MonsterHp / (float)MonsterPullHp), transform.GetChild(0).transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.GetChild(0).transform.localScale.z);
                }
                MonsterHpLabel.GetComponent<SpriteText>().Text = MonsterHp.ToString("#,##0");
            }
        }
    }

    IEnumerator MonsterSpecialDamaged(int InputDamage)
    {
        GameObject.Find("MonsterHPLabel").GetComponent<SpriteText>().enabled = true;
        // Checks this object's own name: a 0.4 second delay for that name, 0.1 seconds otherwise.
        if (transform.name == "H_7")
        {
            yield return new WaitForSeconds(0.4f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }

        // The wide hit effect plays even if the monster is already dead.
        transform.GetChild(0).GetChild(3).SendMessage("WideHitEffectStart");

        if (MonsterHp > 0)
        {
            MonsterHp = MonsterHp - InputDamage;

            if (MonsterHp < 1)
            {
                transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(0, transform.GetChild(0).transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.GetChild(0).transform.localScale.z);
                StartCoroutine("DestoryMe");
            }
            else if (MonsterHp > 0)
            {
                // float * int / int is evaluated left to right in float, so the fraction is not
                // cut to zero.
                transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(transform.GetChild(0).transform.GetChild(1).transform.localScale.x * MonsterHp / MonsterPullHp, transform.GetChild(0).transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.GetChild(0).transform.localScale.z);
                // The shared HP label is only updated for the monster currently engaged in front.
                if (StateFront == 1)
                {
                    MonsterHpLabel.GetComponent<SpriteText>().Text = MonsterHp.ToString("#,##0");
                }
            }
        }
    }

    void DestoryMe2()
    {
        Destroy(gameObject);
    }

    IEnumerator DestoryMe()
    {
        // The changed tag marks the monster as dying while the sequence below plays out.
        tag = "MonsterDie";

        GameObject.Find("GM").GetComponent<PlayerControl>().KillNumber = GameObject.Find("GM").GetComponent<PlayerControl>().KillNumber + 1;
        GameObject.Find("KillNumber").GetComponent<UILabel>().text = GameObject.Find("GM").GetComponent<PlayerControl>().KillNumber.ToString();

        GameObject.Find("SoundManager").SendMessage("MonsterDeathSoundPlay", transform.name);

        GameObject GoldEffect1 = Instantiate(GameObject.Find("GM").GetComponent<PlayerControl>().GoldEffect, Vector3.zero, Quaternion.identity) as GameObject;
        GoldEffect1.transform.position = new Vector3(transform.position.x + 0.1f * DirWalk, transform.position.y - 0.3f, transform.position.z);
        GoldEffect1.transform.GetChild(0).SendMessage("GoldEffectStart1");

        transform.GetChild(0).transform.GetChild(0).renderer.enabled = false;
        transform.GetChild(0).transform.GetChild(1).renderer.enabled = false;

        StateFront = 0;
        // Ending the probe loop keeps a falling monster from stopping, walking or reporting floor
        // clears.
        MonsterStopRay();
        StateFront = 0;
        // With the collider off and gravity on, the body falls through the floor after the
        // knock-back.
        collider.enabled = false;
        rigidbody.useGravity = true;

        Vector3 pushDir = new Vector3(1, 0, 0);
        // The push is mostly up or mostly sideways depending on pushHeight. For example,
        // pushHeight 10 gives (0.01*DirWalk, 0.01), which normalizes to about 45 degrees, scaled
        // by pushForce.
        pushDir.x = 1 * .01f * DirWalk;
        pushDir.y = pushHeight * 0.001f;
        rigidbody.velocity = new Vector3(0, 0, 0);
        rigidbody.AddForce(pushDir.normalized * pushForce, ForceMode.VelocityChange);

        rigidbody.AddForce(Vector3.up * pushHeight, ForceMode.VelocityChange);

        gos = GameObject.FindGameObjectsWithTag("PlayerTag");
        // Releases the first engaged hero and stops its pending attack, so it can walk on to the
        // next monster.
        foreach (GameObject go in gos)
        {
            if (go.GetComponent<PlayerMove>().StateFront == 1)
            {
                go.GetComponent<PlayerMove>().StateFront = 0;
                go.GetComponent<PlayerMove>().StopCoroutine("StartAttackAni");
                break;
            }
        }
        // Set before the waits, so it turns true as soon as death begins.
        StateDie = true;

        yield return new WaitForSeconds(.73f);

        // The force is proportional to the offset, so the coin travels further when it starts
        // further from GoldTarget.
        GoldEffect1.rigidbody.AddForce((GameObject.Find("GoldTarget").transform.position - GoldEffect1.transform.position) * 100);

        if (transform.position.x < -1f)
        {
            // The wait grows with distance to the left. For example, at x = -7 it is 0.4 + 7/60 ≈
            // 0.52 seconds.
            yield return new WaitForSeconds(.4f + transform.position.x * -1f / 60f);
        }
        else
        {
            yield return new WaitForSeconds(.4f);
        }

        GameObject.Find("SoundManager").SendMessage("SoundPlay", "CoinUp");

        // Money is credited only after the coin animation, about 1.1 seconds or more after death.
        GameObject.Find("UIController").SendMessage("MoneyDrop", DropMoney);
        Destroy(GoldEffect1);
        // The object lives about 1.27 seconds more so the fall can finish on screen.
        yield return new WaitForSeconds(1.27f);
        Destroy(gameObject);
    }

    void MonsterWin()
    {
        if (FloorNowIndex % 2 == 0)
        {
            Debug.Log("MonsterDown");

            FloorNowIndex -= 1;
            // The monster moves down one floor and is placed mirrored across the player marker,
            // offset by 1.5. For example, with the marker at 2 and x = 1.8, the new x is 1.8 + 0.6
            // + 1.5 = 3.9.
            transform.position = new Vector3(1.5f + transform.position.x + 3 * (GameObject.Find("PlayerRight").transform.position.x - transform.position.x), transform.position.y, transform.position.z);
            // Walk direction and sprite are both flipped so the monster walks back the other way
            // on the lower floor.
            DirWalk = DirWalk * -1;
            transform.localScale = new Vector3(gameObject.transform.localScale.x * -1, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
        }
        else if (FloorNowIndex % 2 == 1)
        {
            Debug.Log("MonsterDown");

            FloorNowIndex -= 1;
            transform.position = new Vector3(-1.5f + transform.position.x + 3 * (GameObject.Find("PlayerLeft").transform.position.x - transform.position.x), transform.position.y, transform.position.z);
            DirWalk = DirWalk * -1;
            transform.localScale = new Vector3(gameObject.transform.localScale.x * -1, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
        }
    }

    void CopyTrigger()
    {
        if (FloorNowIndex % 2 == 0)
        {
            // On even floors the win point is 0.4 before PlayerRight; on odd floors it is 0.4 past
            // PlayerLeft.
            if (transform.position.x > GameObject.Find("PlayerRight").transform.position.x - 0.4f)
            {
                GameObject.Find("GM").SendMessage("MonsterFloorClear");
                // Sets StateLosePlayer on the GM's MonsterControl, next to the MonsterFloorClear
                // message.
                GameObject.Find("GM").GetComponent<MonsterControl>().StateLosePlayer = true;
            }
        }
        else if (FloorNowIndex % 2 == 1)
        {
            if (transform.position.x < GameObject.Find("PlayerLeft").transform.position.x + 0.4f)
            {
                Debug.Log("MonsterLeftWin");
                GameObject.Find("GM").SendMessage("MonsterFloorClear");
                GameObject.Find("GM").GetComponent<MonsterControl>().StateLosePlayer = true;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (FloorNowIndex % 2 == 0)
        {
            if (other.name == "PlayerRightClear")
            {
                Debug.Log("MonsterRightWin");
                GameObject.Find("GM").SendMessage("MonsterFloorClear");
                GameObject.Find("GM").GetComponent<MonsterControl>().StateLosePlayer = true;
            }
        }
        else if (FloorNowIndex % 2 == 1)
        {
            if (other.name == "PlayerLeftClear")
            {
                Debug.Log("MonsterLeftWin");
                // On floor 1 the game stops: time scale 0 freezes physics and timed waits, and the
                // game-over sprite and its collider are enabled.
                if (FloorNowIndex == 1)
                {
                    Time.timeScale = 0;
                    GameObject.Find("GameOverMessage").GetComponent<UISprite>().enabled = true;
                    GameObject.Find("GameOverMessage").collider.enabled = true;
                }
                else
                {
                    GameObject.Find("GM").SendMessage("MonsterFloorClear");
                    GameObject.Find("GM").GetComponent<MonsterControl>().StateLosePlayer = true;
                }
            }
        }
    }
}

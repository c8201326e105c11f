/*
 * Drives effect animations and their sounds by switching Animator bool parameters, and shows
 * floating damage numbers above monsters. The methods come in Start/End pairs that flip the same
 * parameter. Most "Off..." flags are set false to show an effect and true to hide it, while
 * CardAni works the other way round. SaveSpecial and SaveMotion remember the last parameter each
 * Start turned on, so the next Start can switch that one off before turning on a new one. Damage
 * labels pick their monster by sorting every MonsterTag object on x, with the sort direction set
 * by whether the GM object's FightNowIndex is odd.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Nothing inside the class calls these private methods, so they are reached by name from outside,
/// for example through SendMessage or animation events. The animator field must be assigned before
/// any of them runs.
/// </summary>
public class AttackEffect : MonoBehaviour {
	
	// Use this for initialization
	
	public Animator animator;
	private string SaveMotion;	//모션 이펙트 저장용
	private string SaveSpecial;	//스킬 이펙트 저장용
	/// <summary>
	/// Monsters sorted by x during the last MonsterDamageLabelEffectStart; only the first entry is
	/// read.
	/// </summary>
	private GameObject[] gos;
	
	/// <summary>
	/// Target of the single damage label. When a later search finds no monster, the target from an
	/// earlier call is kept.
	/// </summary>
	private GameObject TempMonsterObj;
	
	void Start () {
	}
	/// <summary>
	/// Shows the base attack effect and picks a sound by exact name. H_1, H_3 and H_5 share the
	/// sword sound, and H_2, H_4, H_6 and H_7 each have their own. Any other name plays no sound
	/// but still shows the effect.
	/// </summary>
	void AttackEffectStart(string InputName){
		animator.SetBool("OffBaseEffect" ,false);	
		if(InputName=="H_1" || InputName=="H_3" || InputName=="H_5"){
			// SendMessage calls SoundPlay with the sound name on the object named SoundManager.
			// GameObject.Find returns null when no active object has that name, and the call then
			// throws.
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SwordAttack") ;	
		}else if(InputName=="H_2"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","AxeAttack") ;
		}else if(InputName=="H_4"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","HandAttack") ;
		}else if(InputName=="H_6"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","BowAttack") ;
		}else if(InputName=="H_7"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","MagicAttack") ;
		}
	}
	
	/// <summary>
	/// Hides the base effect. It ends both AttackEffectStart and MonsterAttackEffectStart, because
	/// both use the OffBaseEffect parameter.
	/// </summary>
	void AttackEffectEnd(){
		animator.SetBool("OffBaseEffect" ,true);	
	}
	
	void ChangeEffectStart(){
		animator.SetBool("OffChangeEffect" ,false);	
	}
	
	void ChangeEffectEnd(){
		animator.SetBool("OffChangeEffect", true);
	}
	
	/// <summary>
	/// Unlike the Off... pairs, CardAni is set true to play and false to stop.
	/// </summary>
	void CardAniStart(){
		animator.SetBool("CardAni" ,true);	
	}
	
	void CardAniEnd(){
		animator.SetBool("CardAni", false);
	}
	
	/// <summary>
	/// EndingAni and the GoldAni1 to GoldAni4 flags follow the Off... pattern: false while playing,
	/// true when done.
	/// </summary>
	void EndingStart(){
		animator.SetBool("EndingAni" ,false);	
	}
	
	void EndingEnd(){
		animator.SetBool("EndingAni", true);
	}
	
	void GoldEffectStart1(){
		animator.SetBool("GoldAni1" ,false);	
	}
	
	void GoldEffectEnd1(){
		animator.SetBool("GoldAni1", true);
	}
	
	void GoldEffectStart2(){
		animator.SetBool("GoldAni2" ,false);	
	}
	
	void GoldEffectEnd2(){
		animator.SetBool("GoldAni2", true);
	}
	
	void GoldEffectStart3(){
		animator.SetBool("GoldAni3" ,false);	
	}
	
	void GoldEffectEnd3(){
		animator.SetBool("GoldAni3", true);
	}
	
	void GoldEffectStart4(){
		animator.SetBool("GoldAni4" ,false);	
	}
	
	void GoldEffectEnd4(){
		animator.SetBool("GoldAni4", true);
	}
	
	/// <summary>
	/// Uses the same parameter as AttackEffectStart but plays no sound.
	/// </summary>
	void MonsterAttackEffectStart(){
		animator.SetBool("OffBaseEffect" ,false);
	}
	
	void MonsterAttackEffectEnd(){
		animator.SetBool("OffBaseEffect" ,true);
	}
	
	void HitEffectStart(){
		animator.SetBool("OffHitEffect" ,false);	
	}
	
	void HitEffectEnd(){
		animator.SetBool("OffHitEffect", true);
	}
		
	void CriEffectStart(){
		animator.SetBool("OffCriEffect" ,false);	
	}
	
	void CriEffectEnd(){
		animator.SetBool("OffCriEffect", true);
	}
	void MissEffectStart(){
		animator.SetBool("OffMissEffect" ,false);	
	}
	
	void MissEffectEnd(){
		animator.SetBool("OffMissEffect", true);
	}
	
	void WideHitEffectStart(){
			
	}
	
	void WideHitEffectEnd(){
			
	}
	
	
	/// <summary>
	/// The wide miss and wide critical pairs drive M_All_Miss and M_All_Cri with the same pattern:
	/// false to show, true to hide.
	/// </summary>
	void WideMissEffectStart(){
		animator.SetBool("M_All_Miss" ,false);	
	}
	
	void WideMissEffectEnd(){
		animator.SetBool("M_All_Miss", true);
	}
	
		
	void WideCriEffectStart(){
		animator.SetBool("M_All_Cri" ,false);	
	}
	
	void WideCriEffectEnd(){
		animator.SetBool("M_All_Cri", true);
	}
	
	/// <summary>
	/// Places the shared MonsterDamageLabel0 over the front monster and shows the damage briefly.
	/// The waits only take effect when this runs as a coroutine. Timeline: 0.1 s after the start
	/// the label appears and rises at 0.2 units per second, and 0.1 s later it stops and is hidden,
	/// so it travels about 0.02 units.
	/// </summary>
	IEnumerator MonsterDamageLabelEffectStart(int InputDamage){
		// An odd FightNowIndex sorts monsters left to right, so gos[0] is the leftmost. An even
		// one sorts right to left, so gos[0] is the rightmost. Example: monsters at x = 1, 3, 2
		// put 1 first when the index is odd and 3 first when it is even.
		if(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex%2 == 1){
			gos = GameObject.FindGameObjectsWithTag("MonsterTag").OrderBy(go => go.transform.position.x).ToArray();
		}else{
			gos = GameObject.FindGameObjectsWithTag("MonsterTag").OrderByDescending(go => go.transform.position.x).ToArray();
		}
		
		// With no monsters found the array is empty, and TempMonsterObj keeps whatever it held
		// before.
		if(gos.Length > 0){
			TempMonsterObj = gos[0];
		}
		if(TempMonsterObj!=null){
			GameObject.Find("MonsterDamageLabel0").GetComponent<SpriteText>().Text = InputDamage.ToString();
			// The x term reduces to x + 0.1 * DirWalk. A monster at x = 2.0 with DirWalk = -1 puts
			// the label at 1.9, with y raised by 0.28.
			GameObject.Find("MonsterDamageLabel0").transform.position = 
				new Vector3(TempMonsterObj.transform.position.x - TempMonsterObj.GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,TempMonsterObj.transform.position.y+0.28f ,TempMonsterObj.transform.position.z);
		}
		
		yield return new WaitForSeconds(0.1f);	
		
		// The label is shown and moved even when no target was set above, in which case it keeps
		// its earlier text and position.
		GameObject.Find("MonsterDamageLabel0").renderer.enabled = true;
		
		GameObject.Find("MonsterDamageLabel0").rigidbody.velocity = new Vector3(0 , 0.2f ,0);
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("MonsterDamageLabel0").rigidbody.velocity = new Vector3(0, 0 , 0);
		GameObject.Find("MonsterDamageLabel0").renderer.enabled = false;
		
	}
	
	/// <summary>
	/// Per-label version for a hit on many monsters. Each label object runs this on itself, and its
	/// own name picks which sorted monster it follows: "MonsterDamageLabel" for index 0 and
	/// "MonsterDamageLabelN" for index N, up to 9. After 0.1 s the label is filled, placed, shown
	/// and sent upward. It must run as a coroutine.
	/// </summary>
	IEnumerator MonsterSpecialDamageLabelEffectStart(int InputDamage){
		GameObject[] specialarr;
		// Same ordering rule as MonsterDamageLabelEffectStart. The result is held in a local
		// array, so each run keeps its own list instead of sharing the gos field.
		if(GameObject.Find("GM").GetComponent<PlayerControl>().FightNowIndex%2 == 1){
			specialarr =  GameObject.FindGameObjectsWithTag("MonsterTag").OrderBy(go => go.transform.position.x).ToArray();
		}else{
			specialarr =  GameObject.FindGameObjectsWithTag("MonsterTag").OrderByDescending(go => go.transform.position.x).ToArray();
		}
		
		// The order is fixed before the wait, but the positions read below are the monsters'
		// positions after the wait.
		yield return new WaitForSeconds(0.1f);	
		
		// Higher labels start higher and rise slower. The y offset is 0.28 + 0.1 * N and the speed
		// is 0.5 - 0.05 * N, so label 3 starts 0.58 above its monster and rises at 0.35 units per
		// second. Label 9 is set to 0.11 rather than following that step.
		if(transform.name == "MonsterDamageLabel"){
			// This test is also false for a monster destroyed during the wait, since Unity
			// compares destroyed objects equal to null. The array must still hold at least N + 1
			// monsters, or the index throws.
			if(specialarr[0]!=null){
				GameObject.Find("MonsterDamageLabel").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel").transform.position = 
					new Vector3(specialarr[0].transform.position.x - specialarr[0].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[0].transform.position.y+0.28f ,specialarr[0].transform.position.z);
				GameObject.Find("MonsterDamageLabel").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel").rigidbody.velocity = new Vector3(0,0.5f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel1"){
			if(specialarr[1]!=null){
				GameObject.Find("MonsterDamageLabel1").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel1").transform.position = 
					new Vector3(specialarr[1].transform.position.x - specialarr[1].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[1].transform.position.y+0.38f ,specialarr[1].transform.position.z);
				GameObject.Find("MonsterDamageLabel1").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel1").rigidbody.velocity = new Vector3(0,0.45f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel2"){
			if(specialarr[2]!=null){
				GameObject.Find("MonsterDamageLabel2").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel2").transform.position = 
					new Vector3(specialarr[2].transform.position.x - specialarr[2].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[2].transform.position.y+0.48f ,specialarr[2].transform.position.z);
				GameObject.Find("MonsterDamageLabel2").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel2").rigidbody.velocity = new Vector3(0,0.4f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel3"){
			if(specialarr[3]!=null){
				GameObject.Find("MonsterDamageLabel3").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel3").transform.position = 
					new Vector3(specialarr[3].transform.position.x - specialarr[3].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[3].transform.position.y+0.58f ,specialarr[3].transform.position.z);
				GameObject.Find("MonsterDamageLabel3").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel3").rigidbody.velocity = new Vector3(0,0.35f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel4"){
			if(specialarr[4]!=null){
				GameObject.Find("MonsterDamageLabel4").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel4").transform.position = 
					new Vector3(specialarr[4].transform.position.x - specialarr[4].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[4].transform.position.y+0.68f ,specialarr[4].transform.position.z);
				GameObject.Find("MonsterDamageLabel4").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel4").rigidbody.velocity = new Vector3(0,0.3f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel5"){
			if(specialarr[5]!=null){
				GameObject.Find("MonsterDamageLabel5").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel5").transform.position = 
					new Vector3(specialarr[5].transform.position.x - specialarr[5].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[5].transform.position.y+0.78f ,specialarr[5].transform.position.z);
				GameObject.Find("MonsterDamageLabel5").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel5").rigidbody.velocity = new Vector3(0,0.25f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel6"){
			if(specialarr[6]!=null){
				GameObject.Find("MonsterDamageLabel6").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel6").transform.position = 
					new Vector3(specialarr[6].transform.position.x - specialarr[6].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[6].transform.position.y+0.88f ,specialarr[6].transform.position.z);
				GameObject.Find("MonsterDamageLabel6").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel6").rigidbody.velocity = new Vector3(0,0.2f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel7"){
			if(specialarr[7]!=null){
				GameObject.Find("MonsterDamageLabel7").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel7").transform.position = 
					new Vector3(specialarr[7].transform.position.x - specialarr[7].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[7].transform.position.y+0.98f ,specialarr[7].transform.position.z);
				GameObject.Find("MonsterDamageLabel7").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel7").rigidbody.velocity = new Vector3(0,0.15f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel8"){
			if(specialarr[8]!=null){
				GameObject.Find("MonsterDamageLabel8").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel8").transform.position = 
					new Vector3(specialarr[8].transform.position.x - specialarr[8].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[8].transform.position.y+1.08f ,specialarr[8].transform.position.z);
				GameObject.Find("MonsterDamageLabel8").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel8").rigidbody.velocity = new Vector3(0,0.1f ,0);
			}
		}else if(transform.name == "MonsterDamageLabel9"){
			if(specialarr[9]!=null){
				GameObject.Find("MonsterDamageLabel9").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel9").transform.position = 
					new Vector3(specialarr[9].transform.position.x - specialarr[9].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[9].transform.position.y+1.18f ,specialarr[9].transform.position.z);
				GameObject.Find("MonsterDamageLabel9").renderer.enabled = true;
				GameObject.Find("MonsterDamageLabel9").rigidbody.velocity = new Vector3(0,0.11f ,0);
			}
		}

		
		// After 11.2 s each label goes back to a 0.28 offset above its monster, stops and is
		// hidden. Its text is written again with the same damage.
		yield return new WaitForSeconds(11.2f);
		
		if(transform.name == "MonsterDamageLabel"){
			if(specialarr[0]!=null){
				GameObject.Find("MonsterDamageLabel").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel").transform.position = 
					new Vector3(specialarr[0].transform.position.x - specialarr[0].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[0].transform.position.y+0.28f ,specialarr[0].transform.position.z);
				GameObject.Find("MonsterDamageLabel").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel1"){
			if(specialarr[1]!=null){
				GameObject.Find("MonsterDamageLabel1").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel1").transform.position = 
					new Vector3(specialarr[1].transform.position.x - specialarr[1].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[1].transform.position.y+0.28f ,specialarr[1].transform.position.z);
				GameObject.Find("MonsterDamageLabel1").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel1").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel2"){
			if(specialarr[2]!=null){
				GameObject.Find("MonsterDamageLabel2").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel2").transform.position = 
					new Vector3(specialarr[2].transform.position.x - specialarr[2].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[2].transform.position.y+0.28f ,specialarr[2].transform.position.z);
				GameObject.Find("MonsterDamageLabel2").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel2").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel3"){
			if(specialarr[3]!=null){
				GameObject.Find("MonsterDamageLabel3").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel3").transform.position = 
					new Vector3(specialarr[3].transform.position.x - specialarr[3].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[3].transform.position.y+0.28f ,specialarr[3].transform.position.z);
				GameObject.Find("MonsterDamageLabel3").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel3").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel4"){
			if(specialarr[4]!=null){
				GameObject.Find("MonsterDamageLabel4").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel4").transform.position = 
					new Vector3(specialarr[4].transform.position.x - specialarr[4].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[4].transform.position.y+0.28f ,specialarr[4].transform.position.z);
				GameObject.Find("MonsterDamageLabel4").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel4").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel5"){
			if(specialarr[5]!=null){
				GameObject.Find("MonsterDamageLabel5").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel5").transform.position = 
					new Vector3(specialarr[5].transform.position.x - specialarr[5].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[5].transform.position.y+0.28f ,specialarr[5].transform.position.z);
				GameObject.Find("MonsterDamageLabel5").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel5").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel6"){
			if(specialarr[6]!=null){
				GameObject.Find("MonsterDamageLabel6").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel6").transform.position = 
					new Vector3(specialarr[6].transform.position.x - specialarr[6].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[6].transform.position.y+0.28f ,specialarr[6].transform.position.z);
				GameObject.Find("MonsterDamageLabel6").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel6").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel7"){
			if(specialarr[7]!=null){
				GameObject.Find("MonsterDamageLabel7").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel7").transform.position = 
					new Vector3(specialarr[7].transform.position.x - specialarr[7].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[7].transform.position.y+0.28f ,specialarr[7].transform.position.z);
				GameObject.Find("MonsterDamageLabel7").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel7").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel8"){
			if(specialarr[8]!=null){
				GameObject.Find("MonsterDamageLabel8").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel8").transform.position = 
					new Vector3(specialarr[8].transform.position.x - specialarr[8].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[8].transform.position.y+0.28f ,specialarr[8].transform.position.z);
				GameObject.Find("MonsterDamageLabel8").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel8").renderer.enabled = false;
			}
		}else if(transform.name == "MonsterDamageLabel9"){
			if(specialarr[9]!=null){
				GameObject.Find("MonsterDamageLabel9").GetComponent<SpriteText>().Text = InputDamage.ToString();
				GameObject.Find("MonsterDamageLabel9").transform.position = 
					new Vector3(specialarr[9].transform.position.x - specialarr[9].GetComponent<MonsterMove>().DirWalk*(-1)*0.1f ,specialarr[9].transform.position.y+0.28f ,specialarr[9].transform.position.z);
				GameObject.Find("MonsterDamageLabel9").rigidbody.velocity = new Vector3(0,0,0);
				GameObject.Find("MonsterDamageLabel9").renderer.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Only writes a debug message; it changes no label and no animator state.
	/// </summary>
	void MonsterDamgeLabelEffectEnd(){
		Debug.Log("endwant");
	}
	
	
	
		
	
		
	/// <summary>
	/// Switches off the skill parameter that was last on, then builds the new one from the first
	/// three characters of InputName, so "H_4a" becomes "H_4_Special". InputName needs at least
	/// three characters, or Substring throws. The sound is picked by the same prefix, and prefixes
	/// outside H_1 to H_7 play none.
	/// </summary>
	void SkillEffectStart(string InputName){
		// On the first call SaveSpecial is still null, so nothing is switched off.
		if(SaveSpecial != null) animator.SetBool(SaveSpecial ,true);
		SaveSpecial = InputName.Substring(0,3) + "_Special";
		animator.SetBool(SaveSpecial ,false);
		if(InputName.Substring(0,3) == "H_1"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SpecialH1") ;
		}else if(InputName.Substring(0,3) == "H_2"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SpecialH2") ;
		}else if(InputName.Substring(0,3) == "H_3"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SpecialH3") ;
		}else if(InputName.Substring(0,3) == "H_4"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SpecialH4") ;
		}else if(InputName.Substring(0,3) == "H_5"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SpecialH5") ;
		}else if(InputName.Substring(0,3) == "H_6"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SpecialH6") ;
		}else if(InputName.Substring(0,3) == "H_7"){
			GameObject.Find("SoundManager").SendMessage("SoundPlay","SpecialH7") ;
		}
	} // 스킬 이펙트
	
	/// <summary>
	/// SaveSpecial is not cleared here, so the next SkillEffectStart sets the same parameter true
	/// again before choosing a new one.
	/// </summary>
	void SkillEffectEnd(){										 	// 스킬 이펙트 종료
		animator.SetBool(SaveSpecial ,true);
	}
	
	
	
	/// <summary>
	/// The name joins the three-character prefix with the fourth character, so "H_25" gives
	/// "H_2_Motion_5", and InputName needs at least four characters. The previous motion parameter
	/// is switched off first, so only one motion flag is on at a time.
	/// </summary>
	void MotionEffectStart(string InputName){	
		if(SaveMotion != null) animator.SetBool(SaveMotion , true);			// 모션 이펙트
		SaveMotion = InputName.Substring(0,3) + "_Motion_" + InputName[3];
		animator.SetBool(SaveMotion , false);
	}
	
	/// <summary>
	/// Ends the motion that the last MotionEffectStart began; SaveMotion is kept for the next
	/// start.
	/// </summary>
	void MotionEffectEnd(){											// 모션 이펙트 종료
		animator.SetBool(SaveMotion , true);
	}
}

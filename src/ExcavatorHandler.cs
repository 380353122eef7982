/*
 * Drives four excavator joints from four scrollbars and keeps a shared forward/reverse flag pair
 * for the tracks. Each frame every joint eases toward one of two fixed local angles at 13° per
 * second, chosen by which side of 0.5 its scrollbar is on. The button methods only set the flags,
 * and Neutral recenters the scrollbars.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExcavatorHandler : MonoBehaviour {
  
  public Transform BaseBody;
  public Transform UpperPart;
  public Transform FrontArm;
  public Transform Holder;
  
  public Scrollbar BasebodyScroller;
  public Scrollbar UpperpartScroller;
  public Scrollbar FrontArmScroller;
  public Scrollbar HolderScroller;
  
  public GameObject ExcavatorScrollers;
  
  /// <summary>
  /// Static, so every instance shares these flags and they can be read without a reference to the
  /// handler; the three methods below leave at most one of them true.
  /// </summary>
  public static bool isForward;
  public static bool isReverse;
  
  // Use this for initialization
  void Start () {
    
  }
  
  // Update is called once per frame
  void Update () {
    // The base yaws to -80° below 0.5 and to +80° above; going from -80 to +80 is 160°, about 12.3
    // s at 13° per second. At exactly 0.5 nothing moves.
    if(BasebodyScroller.value < 0.5f)
    {
      Quaternion target = Quaternion.Euler(0,-80,0);
      BaseBody.localRotation = Quaternion.RotateTowards(BaseBody.localRotation,target,Time.deltaTime*13); 
    }
    
    if(BasebodyScroller.value > 0.5f) 
    {     
      Quaternion target = Quaternion.Euler(0,80,0);
      BaseBody.localRotation = Quaternion.RotateTowards(BaseBody.localRotation,target,Time.deltaTime*13); 
    }
    
    
    // Here a low value targets +40° and a high value -40°, the reverse sign order of the base.
    if (UpperpartScroller.value < 0.5f) {
      Quaternion target = Quaternion.Euler(40,0,0);
      UpperPart.localRotation = Quaternion.RotateTowards(UpperPart.localRotation,target, Time.deltaTime*13);
    }
    
    if (UpperpartScroller.value > 0.5f) {  
      Quaternion target = Quaternion.Euler(-40,0,0);
      UpperPart.localRotation = Quaternion.RotateTowards(UpperPart.localRotation,target, Time.deltaTime*13);
    }
    
    // The front arm's range is uneven: 30° one way and -50° the other.
    if(FrontArmScroller.value < 0.5f) {
      Quaternion target = Quaternion.Euler(30,0,0);
      FrontArm.localRotation = Quaternion.RotateTowards(FrontArm.localRotation,target, Time.deltaTime*13);
    }
    
    if(FrontArmScroller.value > 0.5f) {
      Quaternion target = Quaternion.Euler(-50,0,0);
      FrontArm.localRotation = Quaternion.RotateTowards(FrontArm.localRotation,target, Time.deltaTime*13); 
    }
    
    
    
    
    if(HolderScroller.value < 0.5f) {
      Quaternion target = Quaternion.Euler(40,0,0);
      Holder.localRotation = Quaternion.RotateTowards(Holder.localRotation,target, Time.deltaTime*13);
    }
    
    if(HolderScroller.value > 0.5f) {
      Quaternion target = Quaternion.Euler(-40,0,0);
      Holder.localRotation = Quaternion.RotateTowards(Holder.localRotation,target, Time.deltaTime*13);
    }
    
    
    
  } //Update
  
  public void ForwardMoveChain(){
    isForward = true;
    isReverse = false;
  }

  public void ForwardStopChain(){
    isForward = false;
    isReverse = false;
  }

  public void ReverseMoveChain(){
    isReverse = true;
    isForward = false;
  }

  /// <summary>
  /// Setting every scrollbar to exactly 0.5 stops all four joints where they are.
  /// </summary>
  public void Neutral(){
    BasebodyScroller.value = 0.5f;
    UpperpartScroller.value = 0.5f;
    FrontArmScroller.value = 0.5f;
    HolderScroller.value = 0.5f;
  }
}

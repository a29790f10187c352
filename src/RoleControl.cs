/*
 * Drives two character animators through bool parameters named after clips. The first model runs a
 * queue of attack clips, returning to standby between entries; the second plays hit reactions at
 * once. Each Update checks whether the current clip is done and moves to standby or the next
 * queued clip. Starting a clip snaps the model back to its Start position, and the first model's
 * queue length sets the global time scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleControl : MonoBehaviour 
{
    void Start()
    {
        mRole1OriPos = role1Animator.gameObject.transform.position;
        mRole2OriPos = role2Animator.gameObject.transform.position;
    }
	void Update () 
    {
        Role1AnimatorControl();
        Role2AnimatorControl();
    }
    /// <summary>
    /// 武士模型动画控制
    /// </summary>
    void Role1AnimatorControl()
    {
        // Matching the current clip's state name means the animator has entered it, so its bool
        // can be cleared and the finished check applies to that clip.
        AnimatorStateInfo stateInfo = role1Animator.GetCurrentAnimatorStateInfo(0);

        if (stateInfo.IsName(mRole1CurAnimator))
        {
            role1Animator.SetBool(mRole1CurAnimator, false);

            if (stateInfo.IsName(mStandbyAni))
            {
                // While in standby, the queue head starts without being added again, since it is
                // already in the list.
                if (mRole1AnimatorList.Count > 0)
                {
                    Role1PlayAnimatorCheck(mRole1AnimatorList[0], false);
                }
            }
            else
            {
                if (stateInfo.normalizedTime >= 1f)
                {
                    // The finished clip is the queue head, so it leaves the list before standby
                    // plays; standby runs between every two queued clips.
                    mRole1AnimatorList.RemoveAt(0);

                    Role1PlayAnimatorCheck(mStandbyAni);
                }
            }
        }  
    }
    /// <summary>
    /// 敌人模型动画控制
    /// </summary>
    void Role2AnimatorControl()
    {
        AnimatorStateInfo stateInfo = role2Animator.GetCurrentAnimatorStateInfo(0);

        if (stateInfo.IsName(mRole2CurAnimator))
        {
            role2Animator.SetBool(mRole2CurAnimator, false);

            // Hit reactions are not queued; a new one replaces whatever the second model is
            // playing.
            if (stateInfo.IsName(mStandbyAni) == false)
            {
                if (stateInfo.normalizedTime >= 1f)
                {
                    Role2PlayAnimator(mStandbyAni);
                }
            }   
        }
    }

    /// <summary>
    /// 扇二光受攻击动画 1
    /// </summary>
    public void ShanErGuang1()
    {
        Role2PlayAnimator(mRole2BeishanAni1);

        controlPanel.ShanErGuang1();
    }
    
    /// <summary>
    /// 扇二光受攻击动画 2
    /// </summary>
    public void ShanErGuang2()
    {
        Role2PlayAnimator(mRole2BeishanAni2);

        controlPanel.ShanErGuang2();
    }
    /// <summary>
    /// 扇二光攻击鼓掌时时间
    /// </summary>
    public void GuZhang()
    {
        audioSource.PlayOneShot(guzhangClip);
    }


    /// <summary>
    /// 播放扇二光攻击音效
    /// </summary>
    public void PlayShanErGuangSound()
    {
        audioSource.PlayOneShot(erguangClip);
    }

    /// <summary>
    /// 播放扇二光攻击动画
    /// </summary>
    public void PlayShanErGuang()
    {
        // Alternates between the two attack clips; the field starts at the second, so the first
        // call plays Shanerguang1.
        mShanErGuangAnimator = mShanErGuangAnimator == mRole1ShanerguangAni1 ? mRole1ShanerguangAni2 : mRole1ShanerguangAni1;
        Role1PlayAnimatorCheck(mShanErGuangAnimator);
    }


    /// <summary>
    /// 播放武士模型动画
    /// </summary>
    /// <param name="aniName">动画片段名字</param>
    /// <param name="isQueue">是否播放片段，是否加入片段排队</param>
    public void Role1PlayAnimatorCheck(string aniName, bool isQueue = true)
    {
        if (aniName == mStandbyAni)
        {
            Role1PlayAnimator(aniName);
        }
        else
        {
            // Two quick PlayShanErGuang calls start the first clip at once, because the list is
            // empty, and only queue the second, leaving two entries.
            if (isQueue)
            {
                if (mRole1AnimatorList.Count == 0)
                {
                    Role1PlayAnimator(aniName);
                }
                mRole1AnimatorList.Add(aniName);
            }
            else
            {
                Role1PlayAnimator(aniName);
            }

            // Game speed follows queue length, so with two clips listed everything runs at double
            // speed; standby requests leave the speed unchanged.
            Time.timeScale = mRole1AnimatorList.Count;
        }
    }


    void Role1PlayAnimator(string animatorName)
    {
        // Clearing the previous bool first keeps one clip parameter true at a time.
        role1Animator.SetBool(mRole1CurAnimator, false);

        role1Animator.SetBool(animatorName, true);
        mRole1CurAnimator = animatorName;

        //ResetPos
        role1Animator.gameObject.transform.position = mRole1OriPos;
    }

    void Role2PlayAnimator(string animatorName)
    {
        role2Animator.SetBool(mRole2CurAnimator, false);

        role2Animator.SetBool(animatorName, true);
        mRole2CurAnimator = animatorName;

        //ResetPos
        role2Animator.gameObject.transform.position = mRole2OriPos;
    }

   

    private string mRole1CurAnimator     = mStandbyAni;
    private string mRole2CurAnimator     = mStandbyAni;

    private Vector3 mRole1OriPos         = Vector3.zero;
    private Vector3 mRole2OriPos         = Vector3.zero;
    /// <summary>
    /// Queue of the first model's clips; its first entry is the clip playing or about to play.
    /// </summary>
    private List<string> mRole1AnimatorList = new List<string>();

    private string mShanErGuangAnimator = mRole1ShanerguangAni2;

    public const string mStandbyAni               = "Standby1";
    public const string mRole2BeishanAni1         = "Beishan1";
    public const string mRole2BeishanAni2         = "Beishan2";
    public const string mRole1ShanerguangAni1     = "Shanerguang1";//扇二光
    public const string mRole1ShanerguangAni2     = "Shanerguang2";//扇二光
    public const string mRole1GuidiqiuraoAni      = "Guidiqiurao";
    public const string mRole1GuzhangAni          = "Guzhang";

    public Animator role1Animator;
    public Animator role2Animator;

    public AudioSource audioSource;
    public AudioClip  erguangClip;
    public AudioClip  guzhangClip;

    public ControlPanel controlPanel;
}

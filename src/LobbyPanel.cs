/*
 * Lobby intro that slides two halves toward the centre each frame, then arms both buttons, each
 * showing the 3D scene and hiding the lobby.
 */
using UnityEngine;

public class LobbyPanel : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        // Only the left half's x decides when sliding ends; at 500 units per second, a half
        // starting at x = -1000 arrives in about two seconds.
        if (mIsClickChild == false)
        {
            if (leftTransform.localPosition.x < 0)
            {
                leftTransform.localPosition = new Vector3(leftTransform.localPosition.x + mPanelSlideSpeed * Time.deltaTime,0f,0f);
                rightTransform.localPosition = new Vector3(rightTransform.localPosition.x - mPanelSlideSpeed * Time.deltaTime, 0f, 0f);
            }
            else
            {
                leftTransform.localPosition = Vector3.zero;
                rightTransform.localPosition = Vector3.zero;

                // Handlers are wired only after both halves snap to zero, so clicks during the
                // slide do nothing.
                mIsClickChild = true;
                leftListener.onClick = LeftClick;
                rightListener.onClick = RightClick;
            }
        }
    }

    void LeftClick(GameObject go)
    {
        threeDScene.SetActive(true);
        gameObject.SetActive(false);
    }

    void RightClick(GameObject go)
    {
        threeDScene.SetActive(true);
        gameObject.SetActive(false);
    }

    public Transform leftTransform;
    public Transform rightTransform;

    public UIEventListener leftListener;
    public UIEventListener rightListener;
    public GameObject threeDScene;

    private bool mIsClickChild = false;
    private float mPanelSlideSpeed = 500;
}

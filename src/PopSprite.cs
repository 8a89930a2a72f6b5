using UnityEngine;

//튀어나오는 표시: kvt 켜짐, svt 시작, srad 반지름, smsv 속도
public class PopSprite : MonoBehaviour
{
    public bool kvt;
    public float svt;
    public float srad = 1f;
    public float smsv = 1f;
}

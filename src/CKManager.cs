//ed 와 같은 디코딩 (CKManager.instance 는 ed.instance)
public class CKManager : ed
{
}

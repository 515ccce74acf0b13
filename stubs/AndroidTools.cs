// Stand-in for the Android billing bridge. There is no payment service here: Pay answers
// unpaid ("1") and Query answers that the pack was not bought before. The answer is sent,
// as the bridge does, as the message `method` to the GameObject named objectName.
using UnityEngine;

public class AndroidTools
{
    public static bool isPay;
    public static AndroidTools Instance = new AndroidTools();

    public string payAnswer = "1";
    public string queryAnswer = "1";

    public void Query(int index, string objectName, string method)
    {
        GameObject.Find(objectName).SendMessage(method, queryAnswer);
    }

    public void Pay(int index, string objectName, string method)
    {
        GameObject.Find(objectName).SendMessage(method, payAnswer);
    }
}

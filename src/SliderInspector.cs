/*
 * Shows a panel with two labels and two decoded strings, holding the panel hidden until the client
 * is no longer in a Photon room. The most recently awakened component is exposed through the
 * static instance field. bo fills the data and starts the wait, while ad and gp pass the stored
 * strings to Application.OpenURL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
public class SliderInspector : MonoBehaviour
{
    public GameObject body;

    public UILabel[] label;
    public string[] info;
    public static SliderInspector instance = null;
    private void Awake()
    {
        instance = this;
    }
    public void bo(string a1, string b1, string c1, string d1)
    {
        label[0].text = a1;
        label[1].text = b1;
        info[0] = ed.instance.ds(c1);
        info[1] = ed.instance.ds(d1);

        StartCoroutine(boTemp());
    }

    IEnumerator boTemp()
    {
        // Polls once per second; if the client is already outside a room, the panel shows on the
        // first frame.
        while (PhotonNetwork.InRoom)
            yield return new WaitForSeconds(1.0F);
        body.SetActive(true);
    }

    public void ad()
    {
        Application.OpenURL(info[1]);
    }
    public void gp()
    {
        Application.OpenURL(info[0]);
    }

    public void bo_copy(string a1, string b1, string c1, string d1)
    {
        label[2].text = a1;
        label[5].text = b1;
        info[1] = ed.instance.ds(c1);
        info[9] = ed.instance.ds(d1);

        StartCoroutine(boTemp());
    }
}

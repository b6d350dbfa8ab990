/*
 * Manages shell icons parented to the camera. InitShells builds a column of icons, the
 * parameterless UpdateShells dims the top icon and moves it to BeforeShells, and UpdateShells(int)
 * rebuilds the column at a given count. Every icon created is also added to CanvasController's
 * Shells list, which that controller hides and shows along with its panels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CameraUI : MonoBehaviour {
    public GameObject Shell;
    public List<GameObject> Shells;

    public List<GameObject> BeforeShells;
    public GameObject GameOvera;

    public void UpdateShells() {

        // With no shells left this does nothing.
        if (Shells.Count > 0)
        {
            // Keeps the icon's colour but sets alpha to 0.3, so a spent shell stays visible but
            // faded.
            Shells[Shells.Count - 1].gameObject.GetComponent<SpriteRenderer>().color = new Color(Shells[Shells.Count - 1].gameObject.GetComponent<SpriteRenderer>().color.r, Shells[Shells.Count - 1].gameObject.GetComponent<SpriteRenderer>().color.g, Shells[Shells.Count - 1].gameObject.GetComponent<SpriteRenderer>().color.b, 0.3f);
            BeforeShells.Add(Shells[Shells.Count - 1]);
            Shells.Remove(Shells[Shells.Count - 1]);
        }

    }

    public void UpdateShells(int Amount) {

        foreach (GameObject OldShell in Shells) {
            // Old icons are only deactivated, not destroyed; both lists are then cleared and
            // refilled together.
            OldShell.SetActive(false);
        }
        Shells.Clear();
        GameOvera.GetComponent<CanvasController>().Shells.Clear();
        for (int i = 0; i < Amount; ++i) {

            GameObject NewShell = Instantiate(Shell,transform.position,Quaternion.identity);
            NewShell.transform.SetParent(gameObject.transform);
            // Icons stack upward by 0.7 from y = -4.5, so i = 2 sits at -3.1. The x position is
            // shifted by the camera's aspect correction.
            NewShell.transform.localPosition = new Vector3(-8.3f+GetComponent<CameraFollower>().AmountToMoveOnX*1.5f, -4.5f + 0.7f*i, 1);
            Shells.Add(NewShell);

            GameOvera.GetComponent<CanvasController>().Shells.Add(NewShell);


        }

        // Expects BeforeShells to hold at least one entry; only the most recently dimmed icon is
        // destroyed.
        Destroy(BeforeShells[BeforeShells.Count-1].gameObject);
        BeforeShells.Remove(BeforeShells[BeforeShells.Count - 1]);
    }


    public void InitShells(int Amount) {
        for (int i = 0; i < Amount; ++i)
        {

            GameObject NewShell = Instantiate(Shell, transform.position, Quaternion.identity);
            NewShell.transform.SetParent(gameObject.transform);
            NewShell.transform.localPosition = new Vector3(-8.3f + GetComponent<CameraFollower>().AmountToMoveOnX * 1.5f, -4.5f + 0.7f * i, 1);
            Shells.Add(NewShell);
            GameOvera.GetComponent<CanvasController>().Shells.Add(NewShell);

        }
    }
}

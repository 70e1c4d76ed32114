/*
 * Menu buttons. One reports an analytics event and then opens the store account page; the other
 * loads the game scene.
 */
using UnityEngine;
public class MenuController : MonoBehaviour {

  public static string AccountURI = "https://play.google.com/store/apps/developer?id=Sample+Studio";

  public void MoreGames()
  {
    AppMetrica.Instance.ReportEvent("MoreGames clicked");

    Application.OpenURL(AccountURI);
  }

  public void Game()
  {
    Application.LoadLevel("game");
  }
}

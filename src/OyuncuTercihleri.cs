/*
 * Picks the UI language from the "Dil" preference, saving the inspector value on first run. It
 * applies the language through Tr or En, each of which sets the three menu headers and stores its
 * own choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class OyuncuTercihleri : MonoBehaviour
{
    public string Dil;
    public Button TrButton;
    public Button EnButton;

    //MAINMENU
    public Text MainMenuHeaderText;
    public Text StartHeaderText;
    public Text SettingsHeaderText;


    private void Start()
    {
        if (PlayerPrefs.HasKey("Dil"))
        {
            Dil = PlayerPrefs.GetString("Dil");

        }
        else
        {
            PlayerPrefs.SetString("Dil", Dil);

        }
        // A value other than "En" or "Tr" leaves the headers as they are in the scene.
        switch (Dil)
        {


            case "En":
                En();
                break;

            case "Tr":
                Tr();
                break;
        }
    }
    public void Tr()
    {
        MainMenuHeaderText.text = "Ana Menü";
        StartHeaderText.text = "Bölüm Seçin";
        SettingsHeaderText.text = "Ayarlar";

        PlayerPrefs.SetString("Dil", "Tr");
    }

    public void En()
    {
        MainMenuHeaderText.text = "Main Menu"; 
        StartHeaderText.text = "Select Level";
        SettingsHeaderText.text = "Settings";

        PlayerPrefs.SetString("Dil", "En");
    }

    private void Update()
    {

        
    }
}

using UnityEngine;

/// <summary>
/// The level select platform's packs and worlds, as its scene wires them.
/// </summary>
public class LevelSelectObjects : MonoBehaviour
{
    public LevelSelectPack[] levelSelectPacks;
    public LevelSelectWorld[] levelSelectWorld;

    /// <summary>
    /// Writes the pack names, phases and stories and the world titles in the current language.
    /// </summary>
    public void SetNames()
    {
        IMultilanguage textManager = Singleton<GameManager>.Instance.GetTextmanager();

        for (int i = 0; i < levelSelectPacks.Length; i++)
        {
            levelSelectPacks[i].packText.GetComponent<TextMesh>().text = textManager.GetText("pack" + (i + 1) + "Name_id");
            levelSelectPacks[i].phaseNameText.GetComponent<TextMesh>().text = textManager.GetText(TextIds.phase_id.ToString()) + " " + (i + 1);
            levelSelectPacks[i].storyText.GetComponent<TextMesh>().text = textManager.GetText("pack" + (i + 1) + "Story_id");
        }

        for (int i = 0; i < levelSelectWorld.Length; i++)
        {
            levelSelectWorld[i].titleText.GetComponent<TextMesh>().text = textManager.GetText(TextIds.world_id.ToString()) + " " + (i + 1);
        }
    }
}

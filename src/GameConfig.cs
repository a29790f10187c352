/*
 * Holds the game's texts in one shared instance: Languages maps a language to its strings. Only
 * Chinese is filled, with the quit prompt, which the tests expect on the quit panel's label.
 */
using System.Collections.Generic;

public enum enLanguage
{
    Chinese
}

public enum enGameString
{
    QuitText
}

public enum enChannel
{
    BaiDu91
}

/// <summary>
/// The game's texts, by language and by string.
/// </summary>
public class GameConfig
{
    public static readonly GameConfig Instance = new GameConfig();

    public Dictionary<enLanguage, Dictionary<enGameString, string>> Languages = new Dictionary<enLanguage, Dictionary<enGameString, string>>
    {
        { enLanguage.Chinese, new Dictionary<enGameString, string> { { enGameString.QuitText, "确定要退出游戏吗？" } } }
    };
}

using System.Collections.Generic;

/// <summary>
/// The texts of the menus and panels in each language; setLanguage fills the TEXT_ fields.
/// </summary>
public class CLang {
    public static string[] s_aLanguages = { "en", "es", "fr" };

    public static string TEXT_GAME_MODE;
    public static string TEXT_OPTIONS;
    public static string TEXT_LANG;
    public static string TEXT_LOGIN;
    public static string TEXT_SOCIAL;
    public static string TEXT_ADS_FREE;
    public static string TEXT_SHOP_NOT_READY;
    public static string TEXT_OOPS;
    public static string TEXT_VIDEO_NOT_READY;
    public static string TEXT_CHECKMATE;
    public static string TEXT_STALEMATE;
    public static string TEXT_WHITE_WINS;
    public static string TEXT_BLACK_WINS;
    public static string TEXT_DRAW;

    // In the order of the fields above.
    private static readonly Dictionary<string, string[]> s_aTexts = new Dictionary<string, string[]> {
        { "en", new[] { "GAME MODE", "OPTIONS", "LANGUAGE", "LOGIN", "SOCIAL", "REMOVE ADS",
            "The shop is not available now. Please try again later.", "OOPS!",
            "The video is not ready. Please try again later.", "CHECKMATE!", "STALEMATE!", "WHITE WINS", "BLACK WINS", "DRAW" } },
        { "es", new[] { "MODO DE JUEGO", "OPCIONES", "IDIOMA", "INICIAR SESIÓN", "SOCIAL", "QUITAR ANUNCIOS",
            "La tienda no está disponible ahora. Inténtalo más tarde.", "¡UY!",
            "El vídeo no está listo. Inténtalo más tarde.", "¡JAQUE MATE!", "¡REY AHOGADO!", "GANAN BLANCAS", "GANAN NEGRAS", "TABLAS" } },
        { "fr", new[] { "MODE DE JEU", "OPTIONS", "LANGUE", "CONNEXION", "SOCIAL", "SANS PUB",
            "La boutique n'est pas disponible. Réessayez plus tard.", "OUPS !",
            "La vidéo n'est pas prête. Réessayez plus tard.", "ÉCHEC ET MAT !", "PAT !", "LES BLANCS GAGNENT", "LES NOIRS GAGNENT", "NULLE" } }
    };

    public static void setLanguage(string szLang) {
        string[] aTexts = s_aTexts[szLang];
        TEXT_GAME_MODE = aTexts[0];
        TEXT_OPTIONS = aTexts[1];
        TEXT_LANG = aTexts[2];
        TEXT_LOGIN = aTexts[3];
        TEXT_SOCIAL = aTexts[4];
        TEXT_ADS_FREE = aTexts[5];
        TEXT_SHOP_NOT_READY = aTexts[6];
        TEXT_OOPS = aTexts[7];
        TEXT_VIDEO_NOT_READY = aTexts[8];
        TEXT_CHECKMATE = aTexts[9];
        TEXT_STALEMATE = aTexts[10];
        TEXT_WHITE_WINS = aTexts[11];
        TEXT_BLACK_WINS = aTexts[12];
        TEXT_DRAW = aTexts[13];
    }
}

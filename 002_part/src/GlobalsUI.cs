// UI values shared by the menus.
public class GlobalsUI {
	// Order is the line order of the "languagelist" resource; line 0 is English.
	public enum Language { ENG, FRA, ITA, GER, SPA, SWE }
}

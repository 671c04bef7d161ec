/// <summary>
/// Enums pick the menu panel, game mode, panel state and icon side.
/// </summary>
public enum panelId {
	mainMenu, singleMenu, quitGame
}

public enum game_type {
	single, arcade
}

public enum onOff {
	on, off
}

public enum imageAORB {
	A, B
}

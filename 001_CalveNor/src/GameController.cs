// The level's services (sounds, the players' buttons), which the mice game reaches as GameController.
global using GameController = GameManager;

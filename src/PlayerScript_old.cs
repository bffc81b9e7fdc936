/*
 * The player's state script under its older name; PlayerScript holds the behaviour.
 */
public class PlayerScript_old : PlayerScript
{
}

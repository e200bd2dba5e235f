// Stand-in for the Ixvotia bonus package: a bonus, with its amount, kind and name, handed to the player (nothing is kept).
public static class IxvotiaBonus
{
    public class Bonus
    {
        public int quantita;
        public IxvotiaPowerupSettings.TipoPowerup tipo;
        public string nome;

        public Bonus(int quantita, IxvotiaPowerupSettings.TipoPowerup tipo, string nome)
        {
            this.quantita = quantita;
            this.tipo = tipo;
            this.nome = nome;
        }
    }

    public static void AggiungiBonus(Bonus[] bonus) { }
}

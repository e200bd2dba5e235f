// Stand-in for the Ixvotia bonus package: the bonuses waiting to be given to the player, each with its amount, kind and name.
using System.Collections.Generic;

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

    /// <summary>The bonuses added and not yet given, in the order they came.</summary>
    public static readonly List<Bonus> bonusInAttesa = new List<Bonus>();

    public static void AggiungiBonus(Bonus[] bonus) => bonusInAttesa.AddRange(bonus);
}

// Stand-in for Pelsanex's file services, imported by the menu files.
namespace Pelsanex.Servicios.Ficheros
{
    public static class Ficheros { }
}

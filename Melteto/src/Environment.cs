/*
 * Selects Config's built-in endpoints; Dev falls to Config's default branch.
 */
namespace Melteto
{
    public enum Environment
    {
        Dev,
        Stage,
        Prod
    }
}

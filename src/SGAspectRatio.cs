/*
 * Enumerates five screen aspect ratios, from 5:4 to 16:9, with explicit values 0 to 4.
 */
namespace RENNOTIA
{
    public enum SGAspectRatio
    {
        Aspect5by4 = 0,
        Aspect4by3 = 1,
        Aspect3by2 = 2,
        Aspect16by10 = 3,
        Aspect16by9 = 4
    }

}

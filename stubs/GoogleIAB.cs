// Stand-in for the in-app billing service: logs each consumed product. It never reports a
// purchase, so no gems are ever bought through it.
using UnityEngine;

public static class GoogleIAB
{
    public static void consumeProduct(string sku)
    {
        Debug.Log("Billing: consumed " + sku);
    }
}

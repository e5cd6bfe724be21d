/*
 * Lazily created shared catalog of ProductInfo entries. Callers empty it with InitProduct, fill it
 * with AddProduct and look products up by id with GetProduct. Either mutator creates the list on
 * first use.
 */
using System.Collections;
using UnityEngine;

public class ProductInfoManager
{
    private static ProductInfoManager instance;

    private ArrayList productInfoList;

    public ProductInfoManager()
    {
    }

    public void AddProduct(string pid, string pWord, double pAmount, string pCurCode, string name, string desc)
    {
        if (productInfoList == null)
        {
            productInfoList = new ArrayList();
        }

        productInfoList.Add(new ProductInfo(pid, pWord, pAmount, pCurCode, name, desc));
    }

    public static ProductInfoManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ProductInfoManager();
        }
        return instance;
    }

    /// <summary>
    /// Linear scan that returns the first entry whose id equals pid, so with duplicate ids the
    /// earliest added wins; returns null when the list was never created or nothing matches.
    /// </summary>
    public ProductInfo GetProduct(string pid)
    {
        if (productInfoList != null)
        {
            foreach (ProductInfo product in productInfoList)
            {
                if (product != null && product.ProductId.Equals(pid))
                {
                    return product;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Leaves an empty list in place rather than null, so GetProduct then returns null for every id
    /// until products are added.
    /// </summary>
    public void InitProduct()
    {
        if (productInfoList == null)
        {
            productInfoList = new ArrayList();
        }

        if (productInfoList.Count != 0)
        {
            productInfoList.Clear();
        }
    }
}

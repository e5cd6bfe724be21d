/*
 * Immutable record of one store product: its id, display price text, numeric price, currency code,
 * title and description, all set once in the constructor and exposed through read-only properties.
 */
using UnityEngine;

public class ProductInfo
{
    private string productId;
    /// <summary>
    /// Formatted price text, kept separately from the numeric amount and the currency code.
    /// </summary>
    private string priceWord;
    private double priceAmount;
    private string priceCurrencyCode;
    private string title;
    private string description;

    public ProductInfo(string pid, string pWord, double pAmount, string pCurCode, string name, string desc)
    {
        productId = pid;
        priceWord = pWord;
        priceAmount = pAmount;
        priceCurrencyCode = pCurCode;
        title = name;
        description = desc;
    }

    public string Description
    {
        get { return description; }
    }

    public double PriceAmount
    {
        get { return priceAmount; }
    }

    public string PriceCurrencyCode
    {
        get { return priceCurrencyCode; }
    }

    public string PriceWord
    {
        get { return priceWord; }
    }

    public string ProductId
    {
        get { return productId; }
    }

    public string Title
    {
        get { return title; }
    }
}

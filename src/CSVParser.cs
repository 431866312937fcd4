/*
 * A class with only an empty public constructor and no other members.
 */
using UnityEngine;

public class CSVParser
{
    public CSVParser ()
    {

    }
}

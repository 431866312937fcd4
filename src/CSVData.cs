/*
 * Holds a table as field names plus one dictionary per row; the constructor clones both arrays,
 * which copies the arrays but not the row dictionaries, so those stay shared with the caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CSVData
{
    public readonly string[] fieldnames;
    public readonly IDictionary[] content;
    
    public CSVData(string[] fieldnames, IDictionary[] content)
    {
        this.fieldnames = (string[]) fieldnames.Clone();
        this.content = (IDictionary[]) content.Clone();
    }
}

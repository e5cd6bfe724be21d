/*
 * Shows one page of a server table. Load builds the subclass's request with a page offset, shows
 * the waiting object and passes it to CallServer, whose callback OnResponse either keeps the
 * response and calls Refresh or offers a retry of the same offset. Subclasses supply the headers,
 * record count, row cells and click rules. The kept response is read by the page buttons and by
 * row filling, so both need a page to have loaded.
 */
using UnityEngine;

/// <summary>
/// A paged online table: asks the server for one page (CallServer with GetRequest), then fills a
/// header and up to eight rows, cloned from the template object "row" whose cells are c0..c7.
/// Rows are absolute places: page rows run from response.pageOffset.
/// </summary>
public abstract class TableDataProvider : MonoBehaviour
{
	const int ROWS = 8;

	public GameObject row;
	public GameObject waiting;
	public GameObject btnPrev;
	public GameObject btnNext;
	public UILabel labelPage;
	/// <summary>
	/// Called with the page index of a row whose last cell was clicked (see NeedClick).
	/// </summary>
	public System.Action<int> delRowClick;

	protected ResponseQueryBase response;
	protected CellData[] rowData;
	GameObject[] rows;
	GameObject header;
	/// <summary>
	/// The offset of the last failed request, so Retry asks again for the same page, a null offset
	/// included.
	/// </summary>
	int? retryOffset;

	protected virtual void CallServer(object request, Constant.VoidObjectDelegate callback)
	{
	}

	protected abstract int[] GetHeaderStrings();

	public abstract int GetRecordCount();

	protected abstract RequestQueryBase GetRequest();

	public abstract CellData[] GetRowData(int row);

	public virtual bool NeedClick(int index)
	{
		return false;
	}

	public virtual void DelClick(GameObject go)
	{
		if (delRowClick != null)
		{
			// The clicked cell's parent is its row, so the row's place in rows, 0 to 7, is what is
			// passed on.
			delRowClick(System.Array.IndexOf(rows, go.transform.parent.gameObject));
		}
	}

	/// <summary>
	/// Loads the page from offset; a null offset lets the server pick the page holding the user.
	/// </summary>
	public void Load(int? offset)
	{
		RequestQueryBase request = GetRequest();
		request.pageOffset = offset;
		ShowWaiting(true);
		CallServer(request, OnResponse);
	}

	void OnResponse(object request, object res, int error)
	{
		ShowWaiting(false);
		ResponseQueryBase resp = res as ResponseQueryBase;
		// The body status is read only when the call itself succeeded; a body error is then
		// handled like a failed call.
		if (error == Constant.ERROR_OK && resp.status.Value != Constant.ERROR_OK)
		{
			error = resp.status.Value;
		}
		if (error != Constant.ERROR_OK)
		{
			retryOffset = ((RequestQueryBase)request).pageOffset;
			OnlineController.Instance.ShowErrorMessage(error, gameObject, Retry);
			return;
		}
		response = resp;
		Refresh();
	}

	void Retry(GameObject go)
	{
		Load(retryOffset);
	}

	void PrevPage(GameObject go)
	{
		// Steps back eight rows, never below zero: offset 5 goes to 0, offset 16 to 8.
		Load(System.Math.Max(0, response.pageOffset.Value - ROWS));
	}

	void NextPage(GameObject go)
	{
		// Loads only when a record lies past this page: offset 8 with 16 records fails the test
		// and nothing loads.
		if (response.pageOffset.Value + ROWS < response.totalCount.Value)
		{
			Load(response.pageOffset.Value + ROWS);
		}
	}

	void Refresh()
	{
		// Rows, header and button handlers are built once, on the first response.
		if (rows == null)
		{
			rows = new GameObject[ROWS];
			for (int i = 0; i < ROWS; i++)
			{
				rows[i] = Clone("row" + i);
			}
			header = Clone("header");
			row.SetActive(false);
			UIEventListener.Get(btnPrev).onClick = PrevPage;
			UIEventListener.Get(btnNext).onClick = NextPage;
		}
		int[] headers = GetHeaderStrings();
		for (int c = 0; c < headers.Length; c++)
		{
			Fill(header, c, new CellData(null, null, i18n.GetString(headers[c])));
		}
		int count = GetRecordCount();
		for (int i = 0; i < ROWS; i++)
		{
			// The count is compared with the row index 0 to 7, so rows from the count up are
			// hidden.
			rows[i].SetActive(i < count);
			if (i < count)
			{
				CellData[] cells = GetRowData(response.pageOffset.Value + i);
				for (int c = 0; c < cells.Length; c++)
				{
					Fill(rows[i], c, cells[c]);
				}
				// Only a row's last cell is clickable, and only when NeedClick agrees for that
				// absolute index; otherwise any earlier handler is cleared.
				UIEventListener.Get(rows[i].transform.Find("c" + (cells.Length - 1)).gameObject).onClick = NeedClick(response.pageOffset.Value + i) ? DelClick : (UIEventListener.VoidDelegate)null;
			}
		}
		// Offset 16 gives page 3; 17 records give (17 + 7) / 8 = 3 pages, and zero records still
		// show one page.
		labelPage.text = (response.pageOffset.Value / ROWS + 1) + "/" + System.Math.Max(1, (response.totalCount.Value + ROWS - 1) / ROWS);
	}

	GameObject Clone(string name)
	{
		GameObject go = (GameObject)Instantiate(row);
		go.name = name;
		go.transform.parent = row.transform.parent;
		return go;
	}

	static void Fill(GameObject line, int col, CellData cell)
	{
		Transform t = line.transform.Find("c" + col);
		t.GetComponent<UILabel>().text = cell.value == null ? string.Empty : cell.value.ToString();
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = cell.spriteName;
		}
	}

	protected void SetColData(int col, object value)
	{
		SetColData(col, null, null, value);
	}

	protected void SetColData(int col, UIAtlas atlas, string spriteName, object value)
	{
		if (rowData == null)
		{
			// Sized once by the header count, then reused for every row.
			rowData = new CellData[GetHeaderStrings().Length];
		}
		rowData[col] = new CellData(atlas, spriteName, value);
	}

	protected string FormatLargeNumber(int? value)
	{
		int v = value ?? 0;
		// Null counts as 0; 1234567 gives 1M, 25600 gives 25K, 9999 stays 9999.
		return v >= 1000000 ? v / 1000000 + "M" : v >= 10000 ? v / 1000 + "K" : v.ToString();
	}

	protected void ShowWaiting(bool show)
	{
		waiting.SetActive(show);
	}
}

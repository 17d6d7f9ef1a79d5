/*
 * Hands out screen rectangles for a GUI layout, stacking elements downward from a start point with
 * indentation, spacing and columns. The first pass computes and caches each rectangle. After Start
 * resets the replay index, later passes return the cached rectangles in the same order, so callers
 * must request elements in a consistent sequence every pass.
 */
using UnityEngine;

namespace SpectatorHUD.Util;

public class GUILayoutManager
{
  private readonly float _elementHeight;
  private readonly float _elementWidth;
  private readonly float _elementSpacing;
  private readonly float _indentSize;
  private readonly float _spaceSize;
  private readonly Rect _original;
  private readonly List<Rect> _cachedRects;
  private int _replayIndex;
  private int _currentIndent;
  private Rect _cursor;

  public GUILayoutManager(float startX, float startY, float elementWidth, float elementHeight, float elementSpacing,
    float indentSize, float spaceSize, int cacheSize = 50)
  {
    _elementWidth = elementWidth;
    _elementHeight = elementHeight;
    _elementSpacing = elementSpacing;
    _indentSize = indentSize;
    _spaceSize = spaceSize;
    _cachedRects = new List<Rect>(cacheSize);
    _cursor = new Rect(startX, startY, elementWidth, elementHeight);
    _original = _cursor;
  }

  public void Start()
  {
    _replayIndex = 0;
  }

  public void End()
  {
    int count = _cachedRects.Count;
    if (_cachedRects.Capacity == count)
    {
      _cachedRects.Capacity = count;
    }
  }

  public void Reset()
  {
    _cursor = _original;
  }

  public void Indent()
  {
    _currentIndent++;
  }

  public void Outdent()
  {
    _currentIndent--;
  }

  public void Column(int column)
  {
    // Columns are spaced by element width plus space size; with start x 10, width 100 and space 5,
    // column 2 starts at x 220, back at the top row.
    _cursor.x = _original.x + column * (_elementWidth + _spaceSize);
    _cursor.y = _original.y;
  }

  public void Space(int times = 1)
  {
    _cursor.y += _spaceSize * times;
  }

  public Rect GetNext()
  {
    // A cached rectangle is returned unchanged, so later Indent, Space or Column calls do not move
    // elements that are already cached.
    if (_replayIndex < _cachedRects.Count)
    {
      return _cachedRects[_replayIndex++];
    }

    Rect rect = _cursor;
    rect.x += _indentSize * _currentIndent;
    _replayIndex = _cachedRects.Count;
    _cachedRects.Add(rect);
    _replayIndex++;
    _cursor.y += _elementHeight + _elementSpacing;
    return rect;
  }
}

/*
 * Declares font estimators: each exposes font-carrying data, child estimators, and steps that
 * gather statistics, choose, homogenize and describe fonts.
 */
using System;
using System.Collections.Generic;
using EvroLia.DocumentObjects;

namespace EvroLia.LogicalLayout {
  public interface IFontEstimator {
    IDocumentObjectWithFont Data { get; }

    List<IFontEstimator> LowerLevelEstimators { get; set; }

    void DetermineRepresentativeFont();

    void GenerateFontStatistics();

    void HomogenizeFont();

    String DataInfoToString();
  }
}

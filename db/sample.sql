-- Public jobs to start with; loading it again resets them.
USE RENRILIACargo;
REPLACE INTO PublicJob (PublicJobID, PublicStatusID, TransitTypeID, JobModeID) VALUES
  ('PJ0001', 'Normal', 'Sea', 'EXP'),
  ('PJ0002', 'Normal', 'Air', 'EXP'),
  ('PJ0003', 'Finish', 'Sea', 'IMP'),
  ('PJ0004', 'Normal', 'Air', 'IMP'),
  ('PJ0005', 'Normal', 'Sea', 'IMP');

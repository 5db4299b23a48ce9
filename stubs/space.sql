CREATE TABLE planograms (name TEXT, status TEXT);
INSERT INTO planograms VALUES ('Dairy', 'live'), ('Bakery', 'draft'), ('Snacks', 'live');
CREATE VIEW LivePlanograms AS SELECT name, status FROM planograms WHERE status = 'live';
